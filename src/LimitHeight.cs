/*
 * Boundary collider that destroys any enemy touching it and schedules Norris's Reset three seconds
 * after the player touches it.
 */
using UnityEngine;

public class LimitHeight : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.gameObject.tag == "Enemy")
		{
			Destroy(col.gameObject);
		}
		if(col.collider.gameObject.tag == "Player")
		{
			Norris.instance.Invoke ("Reset", 3f);
		}
	}
}
