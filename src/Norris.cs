/*
 * Controls the player: Awake sets ammo, grenades and health from saved upgrade levels, and Update
 * tracks distance, ground contact, falling below gameLimitHeight and the airborne animation
 * states. The public ON/OFF methods start and stop walking, firing and tossing. shootBullet and
 * ReleaseGrenade spawn projectiles under MovableWorld.otherObjects and call UIManager to reload
 * once stock runs out. Damage and SuddenDeath come from Bullet and Grenade broadcasts and feed the
 * energy bar. Pauser watches isDead to show the lose screen.
 */
using UnityEngine;

public class Norris : MonoBehaviour {

	public static Norris instance;
	public AudioManager Som;
	
	private Animator anim;
	public GameObject ParticleGold;
	public GameObject feetHeight;
	public GameObject hand;
	public GameObject gun;
	public Bullet bullet;
	public Bullet bulletClone;
	public Grenade grenade;
	public Grenade cloneGrenade;

	public int grenadeCount = 3;
	public int health;
	public int bulletCount;
	public int walkingDistance;
	public int GoldPickup;

	public float gameLimitHeight = 6;
	public float speed = 5;
	public float h;
	public float releaseGrForce;

	public bool isDead;
	public bool canJump;
	public bool canFire = true;
	public bool canToss = true;
	public bool isMoving;
	public bool isGrounded;
	public bool isFiring;
	public bool isTossing;

	

	
	
	void Awake()
	{
		instance = this;
		// Each table maps an upgrade level from 0 to 5 read from PlayerPrefs; any other stored
		// value leaves the Inspector value in place.
		switch(PlayerPrefs.GetInt("Shotgunlvl"))
		{
		case 0: instance.bulletCount = 10; break;
		case 1: instance.bulletCount = 15; break;
		case 2: instance.bulletCount = 20; break;
		case 3: instance.bulletCount = 25; break;
		case 4: instance.bulletCount = 30; break;
		case 5: instance.bulletCount = 35; break;
		}

		switch(PlayerPrefs.GetInt("Bomblvl"))
		{
		case 0: instance.grenadeCount = 3; break;
		case 1: instance.grenadeCount = 5; break;
		case 2: instance.grenadeCount = 7; break;
		case 3: instance.grenadeCount = 10; break;
		case 4: instance.grenadeCount = 13; break;
		case 5: instance.grenadeCount = 18; break;
		}

		switch(PlayerPrefs.GetInt("Lifelvl"))
		{
		// Health and the Energy bar's step agree: level 0 gives 100 health at 10 per hit and 0.1
		// of the bar per hit, so 10 hits empty both; level 5 gives 200 and 0.05, so 20 hits.
		case 0: instance.health = 100; break;
		case 1: instance.health = 120; break;
		case 2: instance.health = 140; break;
		case 3: instance.health = 160; break;
		case 4: instance.health = 180; break;
		case 5: instance.health = 200; break;

		}

		anim = GetComponent<Animator>();
	}
	
	void Update()
	{
		if (isMoving) {
			// Counts frames spent moving; Pauser shows this as the run distance and saves it as
			// the best run.
			walkingDistance ++;	
		}
		
		// Check to see if the player is on the ground - Good!
		isGrounded = Physics2D.Linecast(transform.position, feetHeight.transform.position, 1 << LayerMask.NameToLayer("ground"));
		
		// Dropping below gameLimitHeight (6 by default) kills the player, and Pauser then detects
		// isDead.
		if(transform.position.y < gameLimitHeight)
		{
			isDead = true;
			isMoving = false;
		}


		if(!isDead)
		{
			Controls();
		}
		
		// If the player is on the ground, he can jump.
		if (isGrounded) {
			changeAnimState ("jumping", false);
			changeAnimState ("jumpingAttack", false);
			changeAnimState ("jumpingToss", false);
			canJump = true;
		}
		
		if(!isGrounded)
		{
			// In the air exactly one jump bool ends up true: plain jumping, the firing variant, or
			// the tossing variant, with tossing winning if both are active.
			if(!isFiring && !isTossing)
			{
				changeAnimState ("jumpingAttack", false);
				changeAnimState ("jumpingToss", false);
				changeAnimState("hurt", false);
				changeAnimState ("jumping", true);
				
			}
			if(isFiring)
			{
				changeAnimState ("jumping", false);
				changeAnimState ("jumpingToss", false);
				changeAnimState ("jumpingAttack", true);
			}
			if(isTossing)
			{
				changeAnimState ("jumping", false);
				changeAnimState("jumpingAttack", false);
				changeAnimState ("jumpingToss", true);
			}
			
			canJump = false;
		}
		
	}

	
	public void Jumping()
	{
		if(canJump)
			Jump();
	}
	
	public void FireON()
	{
		if (canFire) {
			isFiring = true;
			changeAnimState ("firing", true);
		}
	}
	
	public void FireOFF()
	{
		isFiring = false;	
		changeAnimState ("firing", false);
	}
	
	
	
	
	public void BombON()
	{
		if (canToss) {
			isTossing = true;
			changeAnimState ("tossing", true);
		}
	}
	
	public void BombOFF()
	{
		isTossing = false;
		changeAnimState ("tossing", false);
	
	}
	
	
	public void WalkON()
	{
		changeAnimState ("walking", true);
		isMoving = true;
		// Grenades thrown while walking get force 500; standing throws get the 250 set in WalkOFF.
		releaseGrForce = 500;

	}
	
	public void WalkOFF()
	{
		releaseGrForce = 250;
		isMoving = false;
		changeAnimState("walking", false);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Gold")
		{
			// The gold is hidden and its collider disabled rather than destroyed, so it cannot
			// trigger a second pickup.
			other.renderer.enabled = false;
			other.collider2D.enabled = false;
			Instantiate(ParticleGold, other.transform.position, other.transform.rotation);
			Som.SoundGoldPickup();
			// Pauser adds this run's GoldPickup to the saved Gold total when the run is lost.
			GoldPickup ++;

		}
	}
	
	void Controls()
	{
	}
	
	
	void Jump()
	{
		Som.SoundJump();
		rigidbody2D.AddForce (Vector2.up * 500);
		
	}
	
	
	void shootBullet ()
	{
		// Spawning does not decrement the stock, BulletCount does that; at zero, firing is
		// disabled and UIManager.ReloadingGun is called.
		if (bulletCount > 0) {
			bulletClone = Instantiate (bullet, gun.transform.position, Quaternion.identity) as Bullet;
			bulletClone.tag = "Bullet";
			bulletClone.transform.parent = MovableWorld.instance.otherObjects.transform;
			bulletClone.rigidbody2D.isKinematic = false;
			// Positive x sends the player's bullets right at 10 units per second.
			bulletClone.rigidbody2D.velocity = new Vector2 (Vector2.right.x * 10, 0);
			Som.SoundFire();
		} else {
			canFire = false;
			changeAnimState ("firing", false);
			UIManager.instance.ReloadingGun();
		}
	}
	
	void BulletCount(){
		bulletCount--;
	}
	
	void ReleaseGrenade()
	{
		// Same pattern as shootBullet: GrenadeCount decrements the stock, and at zero tossing is
		// disabled and UIManager.ReloadingGrenade is called.
		if (grenadeCount > 0) {
			cloneGrenade = Instantiate (grenade, transform.position, Quaternion.identity) as Grenade;
			cloneGrenade.gameObject.name = "grenade";
			cloneGrenade.transform.position = hand.transform.position;
			cloneGrenade.Throw (releaseGrForce);
			Som.SoundBomb1 ();
		} else {
			canToss = false;
			changeAnimState ("tossing", false);
			UIManager.instance.ReloadingGrenade();
		}
	}

	void GrenadeCount()
	{
		grenadeCount --;
	}
	
	void changeAnimState(string param, bool value)
	{
		anim.SetBool(param, value);
	}
	
	void Damage()
	{
		health -= 10;
		Som.SoundDamaged();
		UIManager.instance.energyBar.ReduceEnergy();
		
		if(health <= 0)
		{
			anim.SetBool ("hurt", false);
			anim.SetTrigger ("dead");
			isMoving = false;
			isDead = true;
		}
	
	}

	void SuddenDeath()
	{
		health = 0;
		UIManager.instance.energyBar.EnergyZero ();
		
		if(health <= 0)
		{
			anim.SetBool ("hurt", false);
			anim.SetTrigger ("dead");
			isMoving = false;
			isDead = true;
			// Unlike Damage, a grenade death also zeroes MovableWorld's speed.
			MovableWorld.instance.speed = 0;
		}
		
	}

	void BackToIdle()
	{
		anim.SetBool("hurt", false);
	}
	
	void Reset(){
		
	}
}
