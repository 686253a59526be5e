/*
 * Shows the player's counters on the HUD and runs timed reloads. Update copies bullets, grenades,
 * gold pickup, health and walking distance from the Norris singleton into texts. ReloadingGun and
 * ReloadingGrenade start an icon blink, and through Invoke two seconds later the matching handler
 * stops the blink, re-enables firing or tossing, and refills the count from the level the shop
 * saved.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake is kept.
    /// </summary>
    public static UIManager instance;

    public AudioManager Som;

    [Header(" Icons")]
    public GameObject gunIcon;
    public GameObject granadeIcon;
    public Energy energyBar;

    [Header("Distances Text")]
    public Text granadeUI;
    public Text bulletCountUI;
    public Text distance;
    public Text GoldpickupUI;
    public Text LifeUI;
    public bool reloaded;

    void Awake()
    {
        instance = this;
    }

		

    void Update() 
    {
        // Negative values are skipped, so the text keeps the last number it showed.
        if(Norris.instance.bulletCount >= 0)
        {
            bulletCountUI.text = Norris.instance.bulletCount.ToString();
        }
        if (Norris.instance.grenadeCount >= 0)
        {
            granadeUI.text = Norris.instance.grenadeCount.ToString();
        }
        if (Norris.instance.GoldPickup >= 0)
        {
            GoldpickupUI.text = Norris.instance.GoldPickup.ToString();
        }
        if (Norris.instance.health >= 0)
        {
            LifeUI.text = Norris.instance.health.ToString();
        }
        distance.text = Norris.instance.walkingDistance.ToString();

	}

    public void ReloadingGun()
    {
        gunIcon.GetComponent<Animator>().SetBool("blinking", true);
        // The flag plays the reload sound once however often this is called before ReloadedGun
        // clears it. Each call still schedules its own ReloadedGun.
        if (!reloaded)
        {
        	Som.SoundReload();
        	
        	reloaded = true;
        	
        }
        
        Invoke("ReloadedGun", 2f);
    }
    private void ReloadedGun()
    {
        gunIcon.GetComponent<Animator>().SetBool("blinking", false);
        Norris.instance.canFire = true;
        // Levels 0 to 5 give 10 to 35 bullets in steps of 5. Any other value leaves bulletCount as
        // it is, although canFire is already set.
        switch (PlayerPrefs.GetInt("Shotgunlvl")){
			case 0:
				Norris.instance.bulletCount = 10;break;
			
			case 1:
				Norris.instance.bulletCount = 15;break;

			case 2:
				Norris.instance.bulletCount = 20;break;

			case 3:
				Norris.instance.bulletCount = 25;break;

			case 4:
				Norris.instance.bulletCount = 30;break;

			case 5:
				Norris.instance.bulletCount = 35;break;
		}
		reloaded = false;
    }

    public void ReloadingGrenade()
    {
        granadeIcon.GetComponent<Animator>().SetBool("blinking", true);

        Invoke("ReloadedGrenade", 2f);
    }
    private void ReloadedGrenade()
    { 
        granadeIcon.GetComponent<Animator>().SetBool("blinking", false);
        Norris.instance.canToss = true;

        // Levels 0 to 5 give 3, 5, 7, 10, 13 and 18 grenades; other values leave the count
        // unchanged.
        switch (PlayerPrefs.GetInt("Bomblvl")){
			case 0:
					Norris.instance.grenadeCount = 3;break;
			case 1:
					Norris.instance.grenadeCount = 5;break;
			case 2:
					Norris.instance.grenadeCount = 7;break;
			case 3:
					Norris.instance.grenadeCount = 10;break;
			case 4:
					Norris.instance.grenadeCount = 13;break;
			case 5:
					Norris.instance.grenadeCount = 18;break;
		}
    }

}
