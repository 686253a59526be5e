/*
 * Drives the main menu: every frame it refreshes the best run, gold and uranium labels from saved
 * PlayerPrefs, and its public methods load the NorrisEndless scene, quit, or open the shop panel.
 */
using UnityEngine;
using UnityEngine.UI;



public class ActionButtons : MonoBehaviour {

	public GameObject UIShop;
	public Text BestRun;
	public Text Coins;
	public Text Uranium;


	void Start () {
	}

	void Update () 
	{
		BestRun.text = PlayerPrefs.GetInt("BestRun").ToString();
		Coins.text = PlayerPrefs.GetInt("Gold").ToString();
		Uranium.text = PlayerPrefs.GetInt("Uranium").ToString();
	}

	public void StartGame()
	{
		Application.LoadLevel("NorrisEndless");
	}
	public void Ranking()
	{
	}
	public void Exit()
	{
		Application.Quit();
	}
	public void Shop()
	{
		UIShop.SetActive(true);
	}
}
