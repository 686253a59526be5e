/*
 * Projectile fired by Norris and by enemies; it damages an Enemy or Player it hits and then
 * removes itself, or expires by itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float timeTravel = 3.0f;


	void Awake()
	{
		timeTravel += Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Awake made timeTravel absolute, e.g. spawned at t=10 with 3.0 it is 13; the floor
		// reaches 0 once less than a second remains, at about t=12.01.
		if(Mathf.FloorToInt(timeTravel - Time.time) == 0)
		{
			DestroyBullet();
		}
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.gameObject.tag == "Enemy" || col.collider.gameObject.tag == "Player")
		{
			col.collider.GetComponent<Animator>().SetBool("hurt", true);
			col.collider.BroadcastMessage("Damage");
			rigidbody2D.Sleep();
			rigidbody2D.gravityScale = 1.0f;
			DestroyBullet ();
		}
		// Bullets that hit each other drop under gravity and vanish half a second later instead of
		// at once.
		if(col.collider.gameObject.tag == "Bullet")
		{	
			rigidbody2D.Sleep ();
			rigidbody2D.gravityScale = 1.0f;
			Invoke("DestroyBullet", 0.5f);
		}
	}
	void DestroyBullet()
	{
		Destroy(gameObject);
	}
}
