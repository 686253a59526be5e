/*
 * Plays the endless run scene frame by frame through the Game helper and checks walking, jumping,
 * firing, grenades, gold pickups, chunk spawning and the sun. Tests seed saved upgrade levels with
 * Game.Start, then send messages, "frames n" and "touch a b" commands with Game.Do. They read UI
 * texts, components, the children of the world roots and the console log. Game.Last gives the last
 * child of a transform, where spawned bullets, grenades and chunks are looked for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {

	[Fact]
	public void RunStartsWithTheSavedLevelsAmmoGrenadesAndHealth()
	{
		Game.Start("NorrisEndless", ("Shotgunlvl", 2), ("Bomblvl", 3), ("Lifelvl", 1));
		// Levels map to loads: Shotgunlvl 2 gives 20 rounds, Bomblvl 3 gives ten grenades and
		// Lifelvl 1 gives 120 health.
		Assert.Equal(("20", "10", "120"), (Game.Text("Ammo"), Game.Text("Grenades"), Game.Text("Life")));
	}

	[Fact]
	public void WalkingScrollsTheWorldAndCountsTheDistance()
	{
		Game.Start("NorrisEndless");
		Game.Do("Norris WalkON", "frames 59");
		// After 59 frames of walking, the world, its other objects and the parallax root are each
		// 5 units left. The two parallax layers checked sit at their own offsets, and the distance
		// counter reads 60.
		Assert.Equal(-5, MovableWorld.instance.transform.position.x, 2);
		Assert.Equal(-5, MovableWorld.instance.otherObjects.transform.position.x, 2);
		Assert.Equal(-5, ParallaxWorld.instance.transform.position.x, 2);
		Assert.Equal(-4.5, GameObject.Find("Mountains").transform.position.x, 2);
		Assert.Equal(8.5, GameObject.Find("Layer2").transform.position.x, 2);
		Assert.Equal("60", Game.Text("Distance"));

		// With walking off, ten frames move nothing and the distance stays at 60.
		Game.Do("Norris WalkOFF", "frames 10");
		Assert.Equal(-5, MovableWorld.instance.transform.position.x, 2);
		Assert.Equal(8.5, GameObject.Find("Layer2").transform.position.x, 2);
		Assert.Equal("60", Game.Text("Distance"));

		// Past -16 the first layer jumps to the third one's place, 32.
		Game.Do("Norris WalkON", "frames 69");
		Assert.InRange(GameObject.Find("Layer1").transform.position.x, 31, 32);
	}

	[Fact]
	public void JumpingPushesUpOnlyFromTheGround()
	{
		Game.Start("NorrisEndless");
		Game.Do("Norris Jumping");
		// One jump from the ground adds an upward force of 500 and plays the Jump sound.
		Assert.Equal(500, Norris.instance.rigidbody2D.totalForce.y);
		Assert.Contains("[sound] Jump", Game.Console);

		// Raised to y 5 and given a frame, Norris is in the air, and the total upward force is
		// expected to stay at 500.
		Norris.instance.transform.position = new Vector3(0, 5, 0);
		Game.Do("frames 1", "Norris Jumping");
		Assert.Equal(500, Norris.instance.rigidbody2D.totalForce.y);
	}

	[Fact]
	public void FiringShootsCountsDownAndReloadsToTheSavedLevel()
	{
		Game.Start("NorrisEndless", ("Shotgunlvl", 1));
		Norris norris = Norris.instance;
		// Level 1 gives 15 rounds; one shot spawns a bullet under the world's other objects moving
		// right and leaves 14.
		Game.Do("Norris FireON", "Norris shootBullet", "Norris BulletCount");
		Assert.True(norris.GetComponent<Animator>().GetBool("firing"));
		Transform shot = Game.Last(MovableWorld.instance.otherObjects.transform);
		Assert.Equal("Bullet(Clone)", shot.name);
		Assert.True(shot.GetComponent<Rigidbody2D>().velocity.x > 0);
		Assert.Equal("14", Game.Text("Ammo"));

		// Fourteen more shots empty the load, and the next shot finds none, stops the firing
		// animation and plays Reload.
		for (int i = 0; i < 14; i++)
			Game.Do("Norris shootBullet", "Norris BulletCount");
		Game.Do("Norris shootBullet");
		Assert.False(norris.canFire);
		Assert.False(norris.GetComponent<Animator>().GetBool("firing"));
		Assert.Contains("[sound] Reload", Game.Console);
		// The reload is not done at 110 frames but is by 125, refilling to the level's 15 rounds.
		Game.Do("frames 110");
		Assert.Equal("0", Game.Text("Ammo"));
		Game.Do("frames 15");
		Assert.Equal("15", Game.Text("Ammo"));
		Assert.True(norris.canFire);
	}

	[Fact]
	public void GrenadesAreThrownExplodeAndReload()
	{
		Game.Start("NorrisEndless");
		Transform others = MovableWorld.instance.otherObjects.transform;
		// A grenade thrown while walking gets force 500 and one thrown standing gets 250, and the
		// count starts at 3.
		Game.Do("Norris WalkON", "Norris ReleaseGrenade", "Norris GrenadeCount");
		Assert.Equal("grenade", Game.Last(others).name);
		Assert.Equal(500, Game.Last(others).GetComponent<Rigidbody2D>().totalForce.x);
		Assert.Equal("2", Game.Text("Grenades"));
		Game.Do("Norris WalkOFF", "Norris ReleaseGrenade", "Norris GrenadeCount");
		Assert.Equal(250, Game.Last(others).GetComponent<Rigidbody2D>().totalForce.x);

		// After 120 frames both grenades are replaced by explosions under the same parent, and
		// each one goes away on its Destroy call.
		Game.Do("frames 120");
		Assert.Null(GameObject.Find("grenade"));
		Assert.Equal(new[] { "Explosion(Clone)", "Explosion(Clone)" }, Enumerable.Range(0, others.childCount).Select(i => others.GetChild(i).name));
		Game.Do("Explosion(Clone) Destroy", "Explosion(Clone) Destroy");
		Assert.Equal(0, others.childCount);

		// The third throw uses the last grenade; the next finds none, blocks tossing and makes the
		// grenade icon blink until 120 frames refill three.
		Game.Do("Norris ReleaseGrenade", "Norris GrenadeCount", "Norris ReleaseGrenade");
		Assert.False(Norris.instance.canToss);
		Assert.True(Game.Get<Animator>("GrenadeIcon").GetBool("blinking"));
		Game.Do("frames 120");
		Assert.Equal("3", Game.Text("Grenades"));
		Assert.True(Norris.instance.canToss);
	}

	[Fact]
	public void GoldIsPickedUpOnce()
	{
		Game.Start("NorrisEndless");
		GameObject coin = GameObject.Find("Gold");
		// Touching the coin hides it and turns off its collider, so it cannot be collected twice.
		// A particle appears at its x and is gone within 300 frames.
		Game.Do("touch Norris Gold");
		Assert.False(coin.GetComponent<Renderer>().enabled);
		Assert.False(coin.GetComponent<Collider2D>().enabled);
		Assert.Equal(coin.transform.position.x, GameObject.Find("GoldParticle(Clone)").transform.position.x);
		Assert.Equal("1", Game.Text("GoldPickup"));
		Assert.Contains("[sound] Money", Game.Console);

		Game.Do("frames 300");
		Assert.Null(GameObject.Find("GoldParticle(Clone)"));
	}

	[Fact]
	public void ChunksAreAddedOnTheFirstTouchAndDeletedLater()
	{
		Game.Start("NorrisEndless");
		Transform world = MovableWorld.instance.transform;
		// Touching the same chunk twice adds only one new chunk, 30 units right of the first.
		Game.Do("touch Norris Chunk", "touch Norris Chunk");
		Assert.Equal(2, world.childCount);
		Transform added = world.GetChild(1);
		Assert.Contains(added.name, new[] { "ChunkA(Clone)", "ChunkB(Clone)" });
		Assert.Equal(30, added.position.x - world.GetChild(0).position.x);
		Assert.Null(GameObject.Find("Enemy(Clone)"));

		// After four more chunks an enemy spawns at the newest chunk's placeholder, and the
		// mountains move to their guide's x.
		for (int i = 0; i < 4; i++)
			Game.NewChunk();
		Assert.Equal(Game.Last(world).GetComponent<Chunk>().enemyPlaceHolder.transform.position.x, GameObject.Find("Enemy(Clone)").transform.position.x);
		Assert.Equal(GameObject.Find("MountainsGuide").transform.position.x, GameObject.Find("Mountains").transform.position.x);

		// From the ninth chunk on, Set2's.
		for (int i = 0; i < 4; i++)
			Game.NewChunk();
		Assert.Equal("ChunkB(Clone)", Game.Last(world).name);

		Transform newest = Game.Last(world);
		// 180 frames later, every chunk but the newest has been deleted.
		Game.Do("frames 180");
		Assert.Equal(newest, world.GetChild(0));
		Assert.Equal(1, world.childCount);
	}

	[Fact]
	public void TheSunTurnsAndTheMusicPlays()
	{
		Game.Start("NorrisEndless");
		// Music plays from the start, and 59 frames turn the sun 5 degrees about z.
		Assert.True(Game.Get<AudioSource>("Music").isPlaying);
		Game.Do("frames 59");
		Assert.Equal(5, GameObject.Find("Sun").transform.rotation.eulerAngles.z, 2);
	}
}
