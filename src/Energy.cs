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

		// Each level cuts one hit's share of its health, so 10 hits at level 0 and 20 at level 5
		// empty the bar.
		switch(PlayerPrefs.GetInt("Lifelvl"))
		{
		case 0: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.1f; break;
		case 1: if(energyLifeUI.fillAmount > 0) energyLifeUI.fillAmount -= 0.0900f; break;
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
