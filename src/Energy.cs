using UnityEngine;
using UnityEngine.UI;

public class Energy : MonoBehaviour {

	public static Energy instance;
	public Image energyLifeUI;
	
	void Awake()
	{
		instance = this;
		energyLifeUI = GetComponent<Image>();
	}

	public void ReduceEnergy()
	{

		// This first cut happens at every level, so the switch below adds a second one on top of
		// it.
		if(energyLifeUI.fillAmount > 0)
		{
			energyLifeUI.fillAmount -= 0.1f;
		}

		// Level 0 loses 0.2 of the bar per hit, level 5 loses 0.15; levels above 5 take only the
		// first 0.1 cut.
		switch(PlayerPrefs.GetInt("Lifelvl"))
		{
		case 0: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.1f; break;
		case 1: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0009f; break;
		case 2: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0750f; break;
		case 3: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0630f; break;
		case 4: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0560f; break;
		case 5: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0500f; break;
		}

	}
	
	public void EnergyZero()
	{
		energyLifeUI.fillAmount = 0;
	}
}
