/*
 * Runs a shop panel with four tabs and three upgrades that each have a level, and keeps all of its
 * state in PlayerPrefs rather than in fields. Start opens the first tab, then reads the keys
 * Shotgunlvl, Bomblvl and Lifelvl to fill each upgrade row's level bar, description and price. The
 * Upgrade methods read the same keys, charge Gold, raise the level by one and redraw that row with
 * the next tier's values. Update copies Gold and Uranium into the header texts every frame.
 * UIManager reads Shotgunlvl and Bomblvl when it refills ammo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

	public GameObject UIShop;

    [Space]
    [Header("Header")]
    public Text TotalGold;
    public Text TotalUranium;

    [Space]
    [Header("Aba")]
    public Button btnUpgrades;
    public Button btnPowerUps;
    public Button btnUtilities;
    public Button btnUranium;
    [Space]
    public GameObject AbaUpgrades;
    public GameObject AbaPowerUps;
    public GameObject AbaUtilities;
    public GameObject AbaUranium;

    [Space]
    [Header("ICONS LEVEL")]
    public Sprite barrap0;
    public Sprite barrap1;
    public Sprite barrap2;
    public Sprite barrap3;
    public Sprite barrap4;
    public Sprite barrap5;

    [Space]
    [Header("ITEMS / Aba1")]
    public Text DescItem1Ab1;
    public Text DescItem2Ab1;
    public Text DescItem3Ab1;
    [Space]
    public Text PrecoItem1Ab1;
    public Text PrecoItem2Ab1;
    public Text PrecoItem3Ab1;
    [Space]
    public Image LevelItem1Ab1;
    public Image LevelItem2Ab1;
    public Image LevelItem3Ab1;


    /// <summary>
    /// Buy buttons; each is deactivated once its upgrade reaches level 5, and that is what ends
    /// further purchases of it.
    /// </summary>
    public GameObject btnItem1Ab1;
    public GameObject btnItem2Ab1;
    public GameObject btnItem3Ab1;

    /// <summary>
    /// Header texts that Update rewrites every frame from the Gold and Uranium keys.
    /// </summary>
    public Text txtTotalGold,txtTotalUranium;


	void Start () {

        //configura inicial
        btnUpgrades.interactable = false;
        btnPowerUps.interactable = true;
        btnUtilities.interactable = true;
        btnUranium.interactable = true;

        AbaUpgrades.SetActive(true);
        AbaPowerUps.SetActive(false);
        AbaUtilities.SetActive(false);
        AbaUranium.SetActive(false);

        // GetInt returns 0 for a missing key, so a new save shows level 0. Each case shows the bar
        // for the current level and the text and price of the next purchase; for example, level 2
        // shows barrap2 and a price of 150. A value outside 0 to 5 matches no case and leaves the
        // widgets as they are in the scene.
        switch (PlayerPrefs.GetInt("Shotgunlvl")){
			case 0:
				LevelItem1Ab1.sprite = barrap0;
				DescItem1Ab1.text = "Upgrade the ammo load for 15";
				PrecoItem1Ab1.text = "60"; break;

			case 1:
				LevelItem1Ab1.sprite = barrap1;
				DescItem1Ab1.text = "Upgrade the ammo load for 20";
				PrecoItem1Ab1.text = "100"; break;

			case 2:
				LevelItem1Ab1.sprite = barrap2;
				DescItem1Ab1.text = "Upgrade the ammo load for 25";
				PrecoItem1Ab1.text = "150"; break;

			case 3:
				LevelItem1Ab1.sprite = barrap3;
				DescItem1Ab1.text = "Upgrade the ammo load for 30";
				PrecoItem1Ab1.text = "220"; break;

			case 4:
				LevelItem1Ab1.sprite = barrap4;
				DescItem1Ab1.text = "Upgrade the ammo load for 35";
				PrecoItem1Ab1.text = "320"; break;

			case 5:
				LevelItem1Ab1.sprite = barrap5;
				DescItem1Ab1.text = "Maximum  Update ";
				// No price is written at the maximum level; only the button is hidden.
				btnItem1Ab1.SetActive(false); break;

		}

		// Same pattern for grenades, with the same price ladder of 60, 100, 150, 220 and 320.
		switch (PlayerPrefs.GetInt("Bomblvl")){
			case 0:
				LevelItem2Ab1.sprite = barrap0;
				DescItem2Ab1.text = "Upgrade grenade load for  5";
				PrecoItem2Ab1.text = "60";break;

			case 1:
				LevelItem2Ab1.sprite = barrap1;
				DescItem2Ab1.text = "Upgrade grenade load for  7";
				PrecoItem2Ab1.text = "100";break;

			case 2:
				LevelItem2Ab1.sprite = barrap2;
				DescItem2Ab1.text = "Upgrade grenade load for  10";
				PrecoItem2Ab1.text = "150";break;

			case 3:
				LevelItem2Ab1.sprite = barrap3;
				DescItem2Ab1.text = "Upgrade grenade load for  13";
				PrecoItem2Ab1.text = "220";break;

			case 4:
				LevelItem2Ab1.sprite = barrap4;
				DescItem2Ab1.text = "Upgrade grenade load for  18";
				PrecoItem2Ab1.text = "320"; break;

			case 5:
				LevelItem2Ab1.sprite = barrap5;
				DescItem2Ab1.text = "Maximum  Update ";
				btnItem2Ab1.SetActive(false);break;
		}

		// Same pattern and prices for maximum health.
		switch (PlayerPrefs.GetInt("Lifelvl")){
			case 0:
				LevelItem3Ab1.sprite = barrap0;
				DescItem3Ab1.text = "upgrade maximum health for 120";
				PrecoItem3Ab1.text = "60"; break;
			
			case 1:
				LevelItem3Ab1.sprite = barrap1;
				DescItem3Ab1.text = "upgrade maximum health for 140";
				PrecoItem3Ab1.text = "100";break;

			case 2:
				LevelItem3Ab1.sprite = barrap2;
				DescItem3Ab1.text = "upgrade maximum health for 160";
				PrecoItem3Ab1.text = "150";break;

			case 3:
				LevelItem3Ab1.sprite = barrap3;
				DescItem3Ab1.text = "upgrade maximum health for 180";
				PrecoItem3Ab1.text = "220";break;

			case 4:
				LevelItem3Ab1.sprite = barrap4;
				DescItem3Ab1.text = "upgrade maximum health for 200";
				PrecoItem3Ab1.text = "320";break;

			case 5:
				LevelItem3Ab1.sprite = barrap5;
				DescItem3Ab1.text = "Maximum  Update ";
				btnItem3Ab1.SetActive(false);break;
		}

	}

	void Update () {
		// Read every frame instead of cached, so gold spent by the Upgrade methods, or changed
		// elsewhere, appears without any explicit refresh.
		txtTotalGold.text = PlayerPrefs.GetInt("Gold").ToString();
		txtTotalUranium.text = PlayerPrefs.GetInt("Uranium").ToString();
	}

	//---------------------- ABA ----------------------------
	public void ClickAbaUpgrades(){
		// Every tab handler keeps one rule: exactly one panel is active, its tab button is
		// non-interactable, and the other three buttons are interactable.
		btnUpgrades.interactable = false;
		btnPowerUps.interactable = true;
		btnUtilities.interactable = true;
		btnUranium.interactable = true;

		AbaUpgrades.SetActive(true);
		AbaPowerUps.SetActive(false);
		AbaUtilities.SetActive(false);
		AbaUranium.SetActive(false);

	}
	public void ClickAbaPowerUps(){
		btnUpgrades.interactable = true;
		btnPowerUps.interactable = false;
		btnUtilities.interactable = true;
		btnUranium.interactable = true;

		AbaUpgrades.SetActive(false);
		AbaPowerUps.SetActive(true);
		AbaUtilities.SetActive(false);
		AbaUranium.SetActive(false);

	}
	public void ClickAbaUtilities(){
		btnUpgrades.interactable = true;
		btnPowerUps.interactable = true;
		btnUtilities.interactable = false;
		btnUranium.interactable = true;

		AbaUpgrades.SetActive(false);
		AbaPowerUps.SetActive(false);
		AbaUtilities.SetActive(true);
		AbaUranium.SetActive(false);

	}
	public void ClickAbaUranium(){
		btnUpgrades.interactable = true;
		btnPowerUps.interactable = true;
		btnUtilities.interactable = true;
		btnUranium.interactable = false;

		AbaUpgrades.SetActive(false);
		AbaPowerUps.SetActive(false);
		AbaUtilities.SetActive(false);
		AbaUranium.SetActive(true);
	}

	//--------------------END ABA ----------------------------


	//--------------------HEADER----------------------------
	public void ClickFechar(){
		// Only hides the panel; there is nothing to save because each purchase writes PlayerPrefs
		// at once.
		UIShop.SetActive(false);
	}


	//--------------------END HEADER-------------------------

	public void UpgradeShotgun(){
		// The current level selects the case. A purchase needs strictly more gold than the price,
		// so exactly 60 gold at level 0 buys nothing. On success the level is written first, then
		// Gold is read again and reduced. For example, 100 gold at level 0 becomes level 1 with 40
		// gold, and the row is redrawn with barrap1, the next description and a price of 100.
		switch (PlayerPrefs.GetInt("Shotgunlvl")){
			case 0:
			if (PlayerPrefs.GetInt("Gold") > 60){
				PlayerPrefs.SetInt("Shotgunlvl",1);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-60);
				LevelItem1Ab1.sprite = barrap1;
				DescItem1Ab1.text = "Upgrade the ammo load for 20";
				PrecoItem1Ab1.text = "100";
				}break;

			case 1:
			if (PlayerPrefs.GetInt("Gold") > 100){
				PlayerPrefs.SetInt("Shotgunlvl",2);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-100);
				LevelItem1Ab1.sprite = barrap2;
				DescItem1Ab1.text = "Upgrade the ammo load for 25";
				PrecoItem1Ab1.text = "150";
				}break;

			case 2:
			if (PlayerPrefs.GetInt("Gold") > 150){
				PlayerPrefs.SetInt("Shotgunlvl",3);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-150);
				LevelItem1Ab1.sprite = barrap3;
				DescItem1Ab1.text = "Upgrade the ammo load for 30";
				PrecoItem1Ab1.text = "220";
				}break;

			case 3:
			if (PlayerPrefs.GetInt("Gold") > 220){
				PlayerPrefs.SetInt("Shotgunlvl",4);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-220);
				LevelItem1Ab1.sprite = barrap4;
				DescItem1Ab1.text = "Upgrade the ammo load for 35";
				PrecoItem1Ab1.text = "320";
				}break;

			// The last tier writes level 5 and hides the button. Level 5 has no case, so a call at
			// the maximum changes nothing.
			case 4:
			if (PlayerPrefs.GetInt("Gold") > 320){
				PlayerPrefs.SetInt("Shotgunlvl",5);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-320);
				LevelItem1Ab1.sprite = barrap5;
				DescItem1Ab1.text = "Maximum  Update ";
				btnItem1Ab1.SetActive(false);
				}break;
		}
	}

	public void UpgradeBomb(){
		// Same ladder and prices as UpgradeShotgun, applied to Bomblvl and the second row.
		switch (PlayerPrefs.GetInt("Bomblvl")){
			case 0:
				if (PlayerPrefs.GetInt("Gold") > 60){
					PlayerPrefs.SetInt("Bomblvl",1);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-60);
					LevelItem2Ab1.sprite = barrap1;
					DescItem2Ab1.text = "Upgrade grenade load for  7";
					PrecoItem2Ab1.text = "100";
				}break;

			case 1:
				if (PlayerPrefs.GetInt("Gold") > 100){
					PlayerPrefs.SetInt("Bomblvl",2);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-100);
					LevelItem2Ab1.sprite = barrap2;
					DescItem2Ab1.text = "Upgrade grenade load for  10";
					PrecoItem2Ab1.text = "150";
				}break;

			case 2:
			if (PlayerPrefs.GetInt("Gold") > 150){
				PlayerPrefs.SetInt("Bomblvl",3);
				PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-150);
				LevelItem2Ab1.sprite = barrap3;
				DescItem2Ab1.text = "Upgrade grenade load for  13";
				PrecoItem2Ab1.text = "220";
			}break;
			case 3:
				if (PlayerPrefs.GetInt("Gold") > 220){
					PlayerPrefs.SetInt("Bomblvl",4);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-220);
					LevelItem2Ab1.sprite = barrap4;
					DescItem2Ab1.text = "Upgrade grenade load for  18";
					PrecoItem2Ab1.text = "320";
				}break;

			case 4:
				if (PlayerPrefs.GetInt("Gold") > 320){
					PlayerPrefs.SetInt("Bomblvl",5);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-320);
					LevelItem2Ab1.sprite = barrap5;
					DescItem2Ab1.text = "Maximum  Update ";
					btnItem2Ab1.SetActive(false);
				}break;
		}
	}

	public void UpgradeLife(){
		// Same ladder and prices, applied to Lifelvl and the third row.
		switch (PlayerPrefs.GetInt("Lifelvl")){
			case 0:
				if (PlayerPrefs.GetInt("Gold") > 60){
					PlayerPrefs.SetInt("Lifelvl",1);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-60);
					LevelItem3Ab1.sprite = barrap1;
					DescItem3Ab1.text = "upgrade maximum health for 140";
					PrecoItem3Ab1.text = "100";
				}break;
			
			case 1:
				if (PlayerPrefs.GetInt("Gold") > 100){
					PlayerPrefs.SetInt("Lifelvl",2);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-100);
					LevelItem3Ab1.sprite = barrap2;
					DescItem3Ab1.text = "upgrade maximum health for 160";
					PrecoItem3Ab1.text = "150";
				}break;

			case 2:
				if (PlayerPrefs.GetInt("Gold") > 150){
					PlayerPrefs.SetInt("Lifelvl",3);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-150);
					LevelItem3Ab1.sprite = barrap3;
					DescItem3Ab1.text = "upgrade maximum health for 180";
					PrecoItem3Ab1.text = "220";
				}break;

			case 3:
				if (PlayerPrefs.GetInt("Gold") > 220){
					PlayerPrefs.SetInt("Lifelvl",4);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-220);
					LevelItem3Ab1.sprite = barrap4;
					DescItem3Ab1.text = "upgrade maximum health for 200";
					PrecoItem3Ab1.text = "320";
				}break;

			case 4:
				if (PlayerPrefs.GetInt("Gold") > 320){
					PlayerPrefs.SetInt("Lifelvl",5);
					PlayerPrefs.SetInt("Gold",PlayerPrefs.GetInt("Gold")-320);
					LevelItem3Ab1.sprite = barrap5;
					DescItem3Ab1.text = "Maximum  Update ";
					btnItem3Ab1.SetActive(false);
				}break;
		}
	}

}
