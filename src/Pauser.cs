/*
 * Runs the pause and lose flow for a run. Update watches Norris.isDead and calls LoseGame every
 * frame after death; LoseGame shows the lose panel, updates BestRun and banks the gold. Pause
 * freezes time with Time.timeScale = 0, Retry resumes, and Reload and GoHome reset the kill count
 * and time scale before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pauser : MonoBehaviour {
	
	public bool paused;
	public GameObject UIPause;
	public GameObject UIGame;
	public GameObject UILose;
	public GameObject AD;
	/// <summary>
	/// This is static so enemies can count kills without a reference to the controller, and it
	/// survives scene reloads until Reload or GoHome clears it.
	/// </summary>
	public static int EnemiesDead;
	public int EnemiesDeads;
	public Norris norris;
	
	public Text txtRun;
	public Text txtCoins;
	public Text txtRunLose;
	public Text txtCoinsLose;
	public Text txtBest;
	public Text txtEnemies;
	
	public bool GoldSaved;
	public bool ShowAD;
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(norris.isDead)
		{
			LoseGame();
		}
		
		// Instance copy of the static counter, used for the lose screen's enemy text.
		EnemiesDeads = EnemiesDead;
	}

	public void Pause()
	{
		paused = true;
		Time.timeScale = 0;
		
		
		txtRun.text = norris.walkingDistance.ToString();
		txtCoins.text = norris.GoldPickup.ToString();
		
		UIPause.SetActive(true);
		UIGame.SetActive(false);
	}
	
	public void Retry()
	{
		if(paused)
		{
			paused = false;
			Time.timeScale = 1;
			
			UIPause.SetActive(false);
			UIGame.SetActive(true);
		}
	}
	
	public void Reload()
	{
		// LoseGame sets paused, so these buttons also work from the lose screen.
		if(paused)
		{
			EnemiesDead = 0;
			paused = false;
			// timeScale is global and outlives the scene load, so it is reset to 1 first.
			Time.timeScale = 1;
			
			Application.LoadLevel("NorrisEndless");
		}
	}
	
	public void GoHome()
	{
		if(paused)
		{
			EnemiesDead = 0;
			paused = false;
			Time.timeScale = 1;
			
			Application.LoadLevel("Main");
		}
	}
	
	public void LoseGame()
	{
		// LoseGame runs every frame once the player is dead; ShowAD and GoldSaved make the ad
		// spawn and the gold deposit happen only once.
		if(!ShowAD)
		{
			ShowAD = true;
			Instantiate (AD, transform.position, transform.rotation);
			
		}
		UIPause.SetActive(false);
		UIGame.SetActive(false);
		UILose.SetActive(true);
		
		paused = true;
		
		txtRunLose.text = norris.walkingDistance.ToString();
		
		if(PlayerPrefs.GetInt("BestRun") < norris.walkingDistance)
		{
			PlayerPrefs.SetInt("BestRun", norris.walkingDistance);
		}
		
		txtBest.text = PlayerPrefs.GetInt("BestRun").ToString();
		txtEnemies.text = EnemiesDeads.ToString();
		txtCoinsLose.text = norris.GoldPickup.ToString();
		
		if(!GoldSaved)
		{
			PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + norris.GoldPickup);
			GoldSaved = true;
		}
	}
}
