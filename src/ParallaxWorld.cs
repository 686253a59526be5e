using UnityEngine;
using System.Collections.Generic;

public class ParallaxWorld : MonoBehaviour {

	public static ParallaxWorld instance;
	public List<ParallaxObject> objects;
	public float speed = -5f;
	
	void Awake(){
		instance = this;
	}
	
	void Update(){
		if (Norris.instance.isMoving) {
			transform.Translate(speed * Time.deltaTime, 0, 0);
			
			foreach(ParallaxObject p in objects) {
				// Each object moves by its own speed as well as by the parent's movement, which
				// gives the parallax depth effect.
				p.transform.Translate(p.speed * Time.deltaTime, 0, 0);
			}
		}
	}

}
