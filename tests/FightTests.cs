using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests {

	static bool Animated(Component body, string parameter)
	{
		return body.GetComponent<Animator>().GetBool(parameter);
	}

	[Fact]
	public void EnemyNearTheHeroFiresABurstThenPauses()
	{
		Game.Start("NorrisEndless");
		Enemy enemy = Game.SpawnEnemy();
		Assert.Equal(11, enemy.enemyLevel);
		enemy.enemyLevel = 10;
		Game.Do("frames 1");
		// At its spawn point the enemy does not fire, so it starts outside the 15-unit range.
		Assert.False(Animated(enemy, "firing"));

		// Within 15 units it fires; at level 10 it stands, above it walks left.
		enemy.transform.position = new Vector3(10, 0, 0);
		Game.Do("frames 1");
		Assert.True(Animated(enemy, "firing"));
		Assert.Equal(10, enemy.transform.position.x);
		enemy.enemyLevel = 11;
		// Clearing the flag makes the next frame set it again, so the walking enemy is shown to
		// fire too.
		enemy.GetComponent<Animator>().SetBool("firing", false);
		Game.Do("frames 1");
		Assert.True(Animated(enemy, "firing") && Animated(enemy, "walking"));
		Assert.True(enemy.transform.position.x < 10);

		Transform others = MovableWorld.instance.otherObjects.transform;
		// Twelve counted shots; every one of these bullets flies left, toward the hero.
		for (int i = 0; i < 12; i++)
			Game.Do("Enemy(Clone) shootBullet", "Enemy(Clone) BulletCount");
		Assert.Equal(12, Enumerable.Range(0, others.childCount).Count(i => others.GetChild(i).GetComponent<Rigidbody2D>().velocity.x < 0));
		// The shot after twelve counted ones ends the burst: firing stops.
		Game.Do("Enemy(Clone) shootBullet");
		Assert.False(enemy.canFire);
		Assert.False(Animated(enemy, "firing"));
		// After 120 frames the enemy may fire again with its count back at 0.
		Game.Do("frames 120");
		Assert.True(enemy.canFire);
		Assert.Equal(0, enemy.bulletCount);
	}

	[Fact]
	public void BulletsHurtWhatTheyHitFallAgainstBulletsOrExpire()
	{
		Game.Start("NorrisEndless");
		Enemy enemy = Game.SpawnEnemy();
		// A hero bullet takes 20 of the enemy's 100 health and is destroyed on the hit.
		Game.Do("Norris shootBullet", "hit Bullet(Clone) Enemy(Clone)");
		Assert.True(Animated(enemy, "hurt"));
		Assert.Equal(80, enemy.health);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		// An enemy bullet takes 10 of the hero's 100 health at life level 0.
		Game.Do("Enemy(Clone) shootBullet", "hit Bullet(Clone) Norris");
		Assert.True(Animated(Norris.instance, "hurt"));
		Assert.Equal(90, Norris.instance.health);

		Transform others = MovableWorld.instance.otherObjects.transform;
		Game.Do("Norris shootBullet", "Enemy(Clone) shootBullet");
		// A collision between the two new bullets makes the enemy's bullet fall under gravity.
		Host.Contact(false, others.GetChild(1).gameObject, others.GetChild(2).gameObject);
		Assert.Equal(1, others.GetChild(2).GetComponent<Rigidbody2D>().gravityScale);
		// The two bullets that met are still there after 25 frames and gone by 35.
		Game.Do("frames 25");
		Assert.Equal(3, others.childCount);
		Game.Do("frames 10");
		Assert.Equal(1, others.childCount);

		// A bullet that hits nothing is still there after 110 frames and gone by 125.
		Game.Do("Norris shootBullet", "frames 110");
		Assert.Equal(2, others.childCount);
		Game.Do("frames 15");
		Assert.Equal(1, others.childCount);
	}

	[Fact]
	public void EnemyDiesOnItsFifthHitAndTheNextSpawnIsAlive()
	{
		Game.Start("NorrisEndless");
		Enemy enemy = Game.SpawnEnemy();
		for (int i = 0; i < 4; i++)
			Game.Do("Norris shootBullet", "hit Bullet(Clone) Enemy(Clone)");
		// Four hits leave 20 of the enemy's 100 health.
		Assert.False(enemy.isDead);
		// The sixth hit lands on a dead enemy; the kill still counts only once.
		Game.Do("Norris shootBullet", "hit Bullet(Clone) Enemy(Clone)", "Norris shootBullet", "hit Bullet(Clone) Enemy(Clone)");
		Assert.True(enemy.isDead && Animated(enemy, "dead"));
		Assert.Equal(1, Pauser.EnemiesDead);
		// The dead body is removed within 120 frames.
		Game.Do("frames 120");
		Assert.Null(GameObject.Find("Enemy(Clone)"));

		// The next chunk brings a new enemy at full health, one level higher, that fires as usual.
		Game.NewChunk();
		Enemy next = Game.Get<Enemy>("Enemy(Clone)");
		Assert.Equal((false, 100, enemy.enemyLevel + 1), (next.isDead, next.health, next.enemyLevel));
		next.transform.position = new Vector3(10, 0, 0);
		Game.Do("frames 1");
		Assert.True(Animated(next, "firing"));
	}

	[Theory]
	[InlineData(0, 0.1f)]
	[InlineData(1, 0.09f)]
	public void EachHitTakesTenHealthAndTheLevelsShareOfTheBar(int level, float share)
	{
		// Level 0 starts with 100 health and the bar loses 0.1 per hit. Level 1 starts with 120
		// health and the bar loses 0.09 per hit. So at level 1, 11 hits leave 0.01 and the twelfth
		// clamps the bar to 0.
		Game.Start("NorrisEndless", ("Lifelvl", level));
		Norris norris = Norris.instance;
		Image bar = Game.Get<Image>("EnergyBar");
		int hits = norris.health / 10;
		Game.Do("Norris shootBullet", "hit Bullet(Clone) Norris");
		Assert.Equal((hits - 1) * 10, norris.health);
		Assert.Equal(1 - share, bar.fillAmount, 3);
		for (int i = 2; i < hits; i++)
			Game.Do("Norris shootBullet", "hit Bullet(Clone) Norris");
		Assert.False(norris.isDead);
		Assert.True(bar.fillAmount > 0.005f);
		Game.Do("Norris shootBullet", "hit Bullet(Clone) Norris");
		Assert.True(norris.isDead);
		Assert.Equal(0, bar.fillAmount, 3);
	}

	[Fact]
	public void GrenadesDirectHitKillsTheHeroAtOnce()
	{
		Game.Start("NorrisEndless");
		// A direct grenade hit empties health and the bar and stops the world, whatever the health
		// was.
		Game.Do("Norris ReleaseGrenade", "hit grenade Norris");
		Assert.True(Norris.instance.isDead);
		Assert.Equal(0, Norris.instance.health);
		Assert.Equal(0, Energy.instance.energyLifeUI.fillAmount);
		Assert.Equal(0, MovableWorld.instance.speed);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void FallingInLosesAndTheHeightLimitDestroysEnemies()
	{
		Game.Start("NorrisEndless");
		Game.SpawnEnemy();
		// The height limit destroys an enemy that touches it.
		Game.Do("hit LimitHeight Enemy(Clone)");
		Assert.Null(GameObject.Find("Enemy(Clone)"));

		// Falling in kills the hero and swaps the game UI for the lose screen.
		Game.Do("touch Norris FallDetect");
		Assert.True(Norris.instance.isDead);
		Assert.NotNull(GameObject.Find("UILose"));
		Assert.Null(GameObject.Find("UIGame"));
	}

	[Fact]
	public void PauseFreezesTheGameUntilRetry()
	{
		Game.Start("NorrisEndless");
		// Eight frames of walking and one coin give the run and coin totals for the pause screen.
		Game.Do("Norris WalkON", "frames 8", "touch Norris Gold");
		string run = Norris.instance.walkingDistance.ToString();
		Game.Do("Pauser Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal((run, "1"), (Game.Text("Run"), Game.Text("RunCoins")));
		Assert.Null(GameObject.Find("UIGame"));
		float x = MovableWorld.instance.transform.position.x;
		// With the time scale at 0, ten frames leave the world where it was.
		Game.Do("frames 10");
		Assert.Equal(x, MovableWorld.instance.transform.position.x);

		Game.Do("Pauser Retry");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("UIPause"));
		Assert.NotNull(GameObject.Find("UIGame"));
		// Walking is still on, so the world scrolls again after retry.
		Assert.True(MovableWorld.instance.transform.position.x < x);
	}

	[Fact]
	public void ReloadAndGoingHomeStartTheNextRunWithNoKills()
	{
		Game.Start("NorrisEndless");
		Game.SpawnEnemy();
		Game.Do("Norris ReleaseGrenade", "hit grenade Enemy(Clone)", "Pauser Pause", "Pauser Reload");
		Assert.Equal(("NorrisEndless", 0, 1f), (Engine.loadedScene, Pauser.EnemiesDead, Time.timeScale));
		Assert.Equal(0, Norris.instance.walkingDistance);

		Game.SpawnEnemy();
		Game.Do("Norris ReleaseGrenade", "hit grenade Enemy(Clone)", "Pauser Pause", "Pauser GoHome");
		Assert.Equal(("Main", 1f), (Engine.loadedScene, Time.timeScale));
		// The kill made before going home is not counted in the next run's lose screen.
		Game.Do("Menu StartGame", "touch Norris FallDetect");
		Assert.Equal("0", Game.Text("Enemies"));
	}

	[Fact]
	public void LosingShowsTheRunAndSavesTheBestRunAndTheGoldOnce()
	{
		Game.Start("NorrisEndless", ("BestRun", 5), ("Gold", 10));
		Game.SpawnEnemy();
		Game.Do("Norris ReleaseGrenade", "hit grenade Enemy(Clone)");
		// The extra frames after the fall check that the gold is saved once: 10 + 1 = 11, not
		// more.
		Game.Do("Norris WalkON", "frames 8", "touch Norris Gold", "touch Norris FallDetect", "frames 10");
		string run = Norris.instance.walkingDistance.ToString();
		Assert.Equal((run, "1", run, "1"), (Game.Text("RunLose"), Game.Text("CoinsLose"), Game.Text("Best"), Game.Text("Enemies")));
		Assert.Equal((Norris.instance.walkingDistance, 11), (PlayerPrefs.GetInt("BestRun"), PlayerPrefs.GetInt("Gold")));
		// Exactly one ad is shown, and it is gone within 1200 frames.
		Assert.Single(Engine.roots, go => go.name == "AD(Clone)");
		Game.Do("frames 1200");
		Assert.DoesNotContain(Engine.roots, go => go.name == "AD(Clone)");

		// A run shorter than the saved best leaves the best at 1000.
		Game.Start("NorrisEndless", ("BestRun", 1000));
		Game.Do("touch Norris FallDetect");
		Assert.Equal(1000, PlayerPrefs.GetInt("BestRun"));
		Assert.Equal("1000", Game.Text("Best"));
	}
}
