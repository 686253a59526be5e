/*
 * Scrolls each parallax placeholder left at the speed of its own SideScrollingObject, and only
 * while Norris is moving, so the background halts whenever the player stops.
 */
using UnityEngine;

public class BackgroundSideScrolling : MonoBehaviour {

	public Transform[] placeHolderParallax;
	public Vector3[] placeHolderPosition;
	
	// Use this for initialization
	void Awake () {
		placeHolderPosition = new Vector3[3];
		for(int i=0; i <= placeHolderParallax.Length - 1; i ++)
		{
			placeHolderPosition[i] = placeHolderParallax[i].position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Norris.instance.isMoving) {
			foreach (Transform t in placeHolderParallax) {
				t.transform.Translate (-t.GetComponent<SideScrollingObject> ().speed * Time.deltaTime, 0, 0);
			}
		}
	}

}
