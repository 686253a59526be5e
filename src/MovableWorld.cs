/*
 * Scrolls the level and the otherObjects container left at speed units per second while Norris
 * moves; spawned bullets, grenades and enemies are parented there, so they scroll with the level.
 */
using UnityEngine;

public class MovableWorld : MonoBehaviour {

	public static MovableWorld instance;
	
	public GameObject otherObjects;
	public float speed = -5f;
	
	void Awake(){
		instance = this;
	}
	
	void Update(){
		if (Norris.instance.isMoving) {
			transform.Translate(speed * Time.deltaTime, 0, 0);
			otherObjects.transform.Translate(speed * Time.deltaTime, 0, 0);
		}
	}
	
}
