/*
 * A thrown grenade: Throw parents it to the scrolling objects, pushes it along x and schedules
 * Boom for two seconds later. Hitting an Enemy or Player kills that target and explodes it at
 * once.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	public GameObject explosion;
	public AudioClip Bombs;
	
	public void Throw(float force) {
		transform.parent = MovableWorld.instance.otherObjects.transform;
		// The sign of force sets the direction: Norris passes 250 or 500, and an enemy's WalkToss
		// sets -500.
		rigidbody2D.AddForce (Vector2.right * force);
		Invoke ("Boom", 2);

		
	}
	public void Boom(){
		// The grenade is destroyed below, so the sound plays on an object of its own.
		AudioSource.PlayClipAtPoint (Bombs, transform.position);
		GameObject inst = Instantiate (explosion, transform.position, Quaternion.identity) as GameObject;
		inst.transform.parent = MovableWorld.instance.otherObjects.transform;
		DestroyGrenade ();	
		}
	
	public void DestroyGrenade(){
		Destroy (gameObject);
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.gameObject.tag == "Enemy" || col.collider.gameObject.tag == "Player")
		{
			col.collider.BroadcastMessage("SuddenDeath");
			Boom();
		}
	}
}
