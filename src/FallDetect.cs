/*
 * A trigger that stops and kills Norris when the player falls into it.
 */
using UnityEngine;

public class FallDetect : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			Norris.instance.isMoving = false;
			Norris.instance.isDead = true;
		}
	}
}
