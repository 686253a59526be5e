/*
 * Loads the NorrisEndless scene once FinishedFadingIn is called.
 */
using UnityEngine;

public class LogoFade : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}

	void FinishedFadingIn()
	{
		Debug.Log ("Finished Fading in.");
		Application.LoadLevel ("NorrisEndless");
	}
}
