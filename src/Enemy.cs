/*
 * Controls one enemy: each frame it checks ground contact and, once the player is within 15 units,
 * plays the firing animation, standing still at enemyLevel 10 or below and walking left above
 * that. shootBullet spawns bullets under a cap scaled by enemyLevel. Damage and SuddenDeath arrive
 * from Bullet and Grenade collisions; they kill the enemy, count the kill once in
 * Pauser.EnemiesDead and destroy it two seconds later.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	/// <summary>
	/// Every enemy's Awake overwrites this, so it refers to the most recently created enemy.
	/// </summary>
	public static Enemy instance;
	private Animator anim;
	public GameObject feet;

	public int health = 100;
	public int enemyLevel = 10;
	public GameObject gun;
	public GameObject hand;
	public AudioClip Fire;
	
	
	public bool isGrounded;
	public bool canJump;
	public bool isDead;
	
	public Bullet bullet;

	public Bullet bulletClone;
	public int bulletCount;
	public int levelBulletCount = 1;
	public bool canFire = true;
	
	public Grenade granade;
	public Grenade cloneGranade;
	public bool canToss = true;
	public int granadeCount;
	
	public float releaseGrForce;

	public bool countDead;

	void Awake()
	{
		instance = this;
		anim = GetComponent<Animator> ();
	}
	
	void Update()
	{
		// Check to see if the enemy is on the ground
		isGrounded = Physics2D.Linecast(transform.position, feet.transform.position, 1 << LayerMask.NameToLayer("ground"));
		
		// If the enemy is on the ground, he can jump.
		if (isGrounded) {
		
			canJump = true;
			
		} else {
			canJump = false;
			anim.SetBool("jumping", false);
		}
		
		// ChunkGenerator adds chunkCountLevel - 4 to each spawned enemy's level, so with a prefab
		// level of 10 the fifth chunk's enemy is level 11 and walks.
		if(enemyLevel <=10 )
		{
			Attack();
		}
		if(enemyLevel > 10)
		{
			WalkAttack();
		}
	}
	
	
	void Attack()
	{
		if (Vector2.Distance(transform.position, Norris.instance.transform.position) < 15.0f && canFire) {
			anim.SetBool ("firing", true);
		}
	}
	
	void WalkAttack()
	{
		
		if(Vector2.Distance(transform.position, Norris.instance.transform.position) < 15.0f && canFire && !isDead)
		{
			anim.SetBool ("walking", true);
			anim.SetBool("firing", true);
			transform.Translate(-Vector2.right * 3 * Time.deltaTime);
		}
	}
	
	void WalkToss()
	{
		
		if(Vector2.Distance(transform.position, Norris.instance.transform.position) < 15.0f && canToss && !isDead)
		{
			anim.SetBool ("walking", true);
			anim.SetBool ("tossing", true);
			transform.Translate(-Vector2.right * 3 * Time.deltaTime);
			releaseGrForce = -500;
		}
	}
	
	//================================================

	
	void shootBullet ()
	{
		// Shots continue while bulletCount is at most levelBulletCount * enemyLevel, e.g. 1 * 10 =
		// 10; past that, firing stops and ResetFire re-arms it after two seconds.
		if (bulletCount <= levelBulletCount * enemyLevel) {
			bulletClone = Instantiate (bullet, gun.transform.position, Quaternion.identity) as Bullet;
			bulletClone.tag = "Bullet";
			bulletClone.transform.parent = MovableWorld.instance.otherObjects.transform;
			bulletClone.rigidbody2D.isKinematic = false;
			// Negative x sends enemy bullets left at 10 units per second.
			bulletClone.rigidbody2D.velocity = new Vector2 (-Vector2.right.x * 10, 0);
			audio.PlayOneShot (Fire);
		} else {

			canFire = false;
			
			anim.SetBool ("firing", false);
			Invoke ("ResetFire", 2f);

		}
	}
	
	void BulletCount(){
		bulletCount ++;
	}
	
	void ReleaseGranade()
	{
		cloneGranade = Instantiate(granade, transform.position, Quaternion.identity) as Grenade;
		cloneGranade.gameObject.name = "grenade";
		cloneGranade.transform.position = hand.transform.position;
		cloneGranade.Throw(releaseGrForce);
	}
	
	
	void ResetFire()
	{
		bulletCount= 0;
		canFire = true;
	}
	
	void Damage()
	{
		// Five bullet hits take the default 100 health to zero.
		health -= 20;
		
		if(health <= 0)
		{
			anim.SetBool ("hurt", false);
			anim.SetTrigger ("dead");
			isDead = true;
			Invoke ("DestroyEnemy", 2);
			// Damage can still arrive after death, so countDead keeps each kill counted once.
			if(!countDead)
			{
				Pauser.EnemiesDead ++;
				countDead = true;
			}
		}
	}

	void SuddenDeath()
	{
		health = 0;
		
		if(health <= 0)
		{
			anim.SetBool ("hurt", false);
			anim.SetTrigger ("dead");
			isDead = true;
			Invoke ("DestroyEnemy", 2);
			if(!countDead)
			{
				Pauser.EnemiesDead ++;
				countDead = true;
			}
		}
	}
	
	void DestroyEnemy()
	{
		Destroy (gameObject);
	}
	
	void BackToIdle()
	{
		anim.SetBool("hurt", false);
	}
}
