using UnityEngine;

public class Sun : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Turns five degrees per second around Z, so one full turn takes 72 seconds.
		transform.Rotate(new Vector3(0,0,5*Time.deltaTime) );
	}
}
