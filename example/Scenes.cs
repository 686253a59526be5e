// The game's scenes, built in code as the editor would have saved them: each object with the
// components and field values that the scripts look up. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes entirely in code and registers each with Engine under its scene
/// name, wrapped so that the static loaded flag is raised once the build has run. Each builder
/// creates GameObjects through the Make helpers, adds the components the scripts expect, and
/// assigns their public fields to the children it just created. Shared prefabs (bullet, grenade,
/// enemy, level chunks) are built once under an inactive root and then handed to several scripts,
/// so they all hold the same objects. Panels that start hidden are filled in first and deactivated
/// at the end.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Set when a scene has been built and has not had its first frame.
	/// </summary>
	public static bool loaded;

	public static void Register()
	{
		// Pairs each scene name with its builder. The registered lambda runs the build before
		// setting loaded, so if a builder throws, loaded stays false.
		foreach (var (scene, build) in new (string, Action)[] { ("Logo", BuildLogo), ("Main", BuildMain), ("NorrisEndless", BuildNorrisEndless) })
			Engine.Register(scene, () => { build(); loaded = true; });
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		// A null parent leaves the object at the scene root. The parent is set before
		// localPosition so that x and y are relative to it. For example, a cloud at (4, 1) under
		// Clouds at (0, 6) sits at (4, 7) inside its chunk.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new()
	{
		// Returns the new component rather than the object, and callers reach the object through
		// .gameObject.
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// A body that the physics engine would move, with its box.
	/// </summary>
	static T Body<T>(string name, GameObject parent) where T : Component, new()
	{
		// Both physics components keep their default settings here. Callers change gravity,
		// kinematic mode or box size afterwards.
		T script = Make<T>(name, parent);
		script.gameObject.AddComponent<Rigidbody2D>();
		script.gameObject.AddComponent<BoxCollider2D>();
		return script;
	}

	static AudioClip Clip(string name)
	{
		// A blank clip whose only set value is its name.
		return new AudioClip { name = name };
	}

	static void BuildLogo()
	{
		Make<LogoFade>("Logo");
	}

	static void BuildMain()
	{
		// The shop panel is the Shop object itself, so the menu and the shop both point to the
		// same UIShop object.
		GameObject canvas = Make("Canvas");
		ActionButtons menu = Make<ActionButtons>("Menu", canvas);
		menu.BestRun = Make<Text>("BestRun", menu.gameObject);
		menu.Coins = Make<Text>("Coins", menu.gameObject);
		menu.Uranium = Make<Text>("Uranium", menu.gameObject);

		Shop shop = Make<Shop>("Shop", canvas);
		GameObject panel = shop.gameObject;
		menu.UIShop = shop.UIShop = panel;
		shop.txtTotalGold = Make<Text>("txtTotalGold", panel);
		shop.txtTotalUranium = Make<Text>("txtTotalUranium", panel);
		shop.btnUpgrades = Make<Button>("btnUpgrades", panel);
		shop.btnPowerUps = Make<Button>("btnPowerUps", panel);
		shop.btnUtilities = Make<Button>("btnUtilities", panel);
		shop.btnUranium = Make<Button>("btnUranium", panel);
		shop.AbaUpgrades = Make("AbaUpgrades", panel);
		shop.AbaPowerUps = Make("AbaPowerUps", panel);
		shop.AbaUtilities = Make("AbaUtilities", panel);
		shop.AbaUranium = Make("AbaUranium", panel);
		// Six blank sprites named barrap0 to barrap5 are assigned to the shop's fields of the same
		// names.
		shop.barrap0 = new Sprite { name = "barrap0" };
		shop.barrap1 = new Sprite { name = "barrap1" };
		shop.barrap2 = new Sprite { name = "barrap2" };
		shop.barrap3 = new Sprite { name = "barrap3" };
		shop.barrap4 = new Sprite { name = "barrap4" };
		shop.barrap5 = new Sprite { name = "barrap5" };

		// Three item rows sit under the upgrades tab at heights 2, 1 and 0. Each row holds the
		// description, price, level image and button fields whose names end in that item's number
		// and Ab1.
		GameObject ammo = Make("Ammo", shop.AbaUpgrades, 0, 2);
		shop.DescItem1Ab1 = Make<Text>("DescItem1Ab1", ammo);
		shop.PrecoItem1Ab1 = Make<Text>("PrecoItem1Ab1", ammo);
		shop.LevelItem1Ab1 = Make<Image>("LevelItem1Ab1", ammo);
		shop.btnItem1Ab1 = Make<Button>("btnItem1Ab1", ammo).gameObject;
		GameObject grenades = Make("Grenades", shop.AbaUpgrades, 0, 1);
		shop.DescItem2Ab1 = Make<Text>("DescItem2Ab1", grenades);
		shop.PrecoItem2Ab1 = Make<Text>("PrecoItem2Ab1", grenades);
		shop.LevelItem2Ab1 = Make<Image>("LevelItem2Ab1", grenades);
		shop.btnItem2Ab1 = Make<Button>("btnItem2Ab1", grenades).gameObject;
		GameObject health = Make("Health", shop.AbaUpgrades);
		shop.DescItem3Ab1 = Make<Text>("DescItem3Ab1", health);
		shop.PrecoItem3Ab1 = Make<Text>("PrecoItem3Ab1", health);
		shop.LevelItem3Ab1 = Make<Image>("LevelItem3Ab1", health);
		shop.btnItem3Ab1 = Make<Button>("btnItem3Ab1", health).gameObject;
		// The panel is deactivated only after all of its children exist, so it starts hidden with
		// every reference already set.
		panel.SetActive(false);
	}

	/// <summary>
	/// A chunk of level, 30 units wide: clouds, ground on layer "ground", an enemy's place and a coin.
	/// </summary>
	static GameObject Chunk(string name, GameObject parent, float x, float coinX)
	{
		// The chunk's root gets a 30 by 10 box, matching the 30-unit width in the summary above.
		Chunk chunk = Make<Chunk>(name, parent, x);
		chunk.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(30, 10);
		GameObject clouds = Make("Clouds", chunk.gameObject, 0, 6);
		Make("Cloud", clouds, -8);
		Make("Cloud", clouds, 4, 1);
		GameObject ground = Make("Ground", chunk.gameObject, 0, -2);
		// The ground's layer is looked up by the name "ground" at build time.
		ground.layer = LayerMask.NameToLayer("ground");
		ground.AddComponent<BoxCollider2D>().size = new Vector2(30, 2);
		// The enemy's place is 10 units right of the chunk's origin, in local coordinates.
		chunk.enemyPlaceHolder = Make("EnemyPlace", chunk.gameObject, 10);
		// The coin is the only object here with a tag and a Renderer. Its position comes from
		// coinX, so chunks can differ in where the coin sits.
		GameObject coin = Make("Gold", chunk.gameObject, coinX);
		coin.tag = "Gold";
		coin.AddComponent<Renderer>();
		coin.AddComponent<BoxCollider2D>();
		return chunk.gameObject;
	}

	static void BuildNorrisEndless()
	{
		// Prefabs: under an inactive root they neither wake nor update; Instantiate clones them.
		GameObject prefabs = Make("Prefabs");
		prefabs.SetActive(false);
		Bullet bullet = Body<Bullet>("Bullet", prefabs);
		// With zero gravity the bullet body does not fall under physics.
		bullet.rigidbody2D.gravityScale = 0;
		Grenade grenade = Body<Grenade>("Grenade", prefabs);
		grenade.Bombs = Clip("Bombs");
		grenade.explosion = Make<Explosion>("Explosion", prefabs).gameObject;
		GameObject particleGold = Make<destroyParticle>("GoldParticle", prefabs).gameObject;
		GameObject ad = Make<destroyADS>("AD", prefabs).gameObject;

		Enemy enemy = Body<Enemy>("Enemy", prefabs);
		enemy.tag = "Enemy";
		enemy.gameObject.AddComponent<Animator>();
		enemy.gameObject.AddComponent<AudioSource>();
		// The enemy body is kinematic, so physics forces do not move it.
		enemy.rigidbody2D.isKinematic = true;
		enemy.feet = Make("Feet", enemy.gameObject, 0, -1.2f);
		enemy.gun = Make("Gun", enemy.gameObject, -1, 0.5f);
		enemy.hand = Make("Hand", enemy.gameObject, -0.5f, 0.5f);
		// The enemy and Norris are given the same bullet and grenade prefab objects.
		enemy.bullet = bullet;
		enemy.granade = grenade;
		enemy.Fire = Clip("EnemyFire");
		// The two chunk prefabs differ only in their coin: 5 units right of centre in ChunkA and 5
		// units left in ChunkB.
		GameObject[] chunks = { Chunk("ChunkA", prefabs, 0, 5), Chunk("ChunkB", prefabs, 0, -5) };

		AudioManager sound = Make<AudioManager>("AudioManager");
		sound.gameObject.AddComponent<AudioSource>();
		sound.musicPlayer = Make<AudioSource>("Music", sound.gameObject);
		sound.musicPlayer.clip = Clip("Music");
		sound.aJump = Clip("Jump");
		sound.aFire = Clip("Fire");
		sound.aFire2 = Clip("Fire2");
		sound.aBomb1 = Clip("Bomb1");
		sound.aReload = Clip("Reload");
		sound.aDamaged = Clip("Damaged");
		sound.aMoney = Clip("Money");

		// The player is built at the scene root, outside the inactive prefab root, so it is active
		// from the start, with a 1 by 2 box.
		Norris norris = Body<Norris>("Norris", null);
		norris.tag = "Player";
		norris.gameObject.AddComponent<Animator>();
		norris.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
		norris.Som = sound;
		norris.feetHeight = Make("Feet", norris.gameObject, 0, -1.2f);
		norris.hand = Make("Hand", norris.gameObject, 0.5f, 0.5f);
		norris.gun = Make("Gun", norris.gameObject, 1, 0.5f);
		norris.bullet = bullet;
		norris.grenade = grenade;
		norris.ParticleGold = particleGold;
		// This value of -8 lies between the starting ground and the FallDetect strip, which is
		// built at -10 with a 200-unit-wide box.
		norris.gameLimitHeight = -8;

		MovableWorld world = Make<MovableWorld>("MovableWorld");
		world.otherObjects = Make("OtherObjects");
		// A live ChunkA-style chunk (coin at +5) is placed under MovableWorld at x 0, outside the
		// prefab root.
		Chunk("Chunk", world.gameObject, 0, 5);
		ChunkGenerator generator = Make<ChunkGenerator>("ChunkGenerator");
		// Set1 holds both chunk prefabs, Set2 only ChunkB, and Set3 only ChunkA.
		generator.Set1 = chunks;
		generator.Set2 = new[] { chunks[1] };
		generator.Set3 = new[] { chunks[0] };
		generator.enemy = enemy;
		// The level manager receives the same array object as Set1.
		Make<GameLevelManager>("GameLevelManager").levelChunks = chunks;
		Make<WorldEraser>("WorldEraser");

		ParallaxWorld parallax = Make<ParallaxWorld>("ParallaxWorld", null, 0, 3);
		ParallaxObject mountains = Make<ParallaxObject>("Mountains", parallax.gameObject);
		// Only the mountains repeat, and they get a guide object 40 units to the right. The hills
		// are listed without either.
		mountains.repeat = true;
		mountains.guide = Make("MountainsGuide", parallax.gameObject, 40);
		parallax.objects = new List<ParallaxObject> { mountains, Make<ParallaxObject>("Hills", parallax.gameObject, 10, -1) };
		BackgroundSideScrolling background = Make<BackgroundSideScrolling>("Background", null, 0, 1);
		// The three background layers are spaced 16 units apart, at x 0, 16 and 32.
		background.placeHolderParallax = new[] {
			Make<SideScrollingObject>("Layer1", background.gameObject).transform,
			Make<SideScrollingObject>("Layer2", background.gameObject, 16).transform,
			Make<SideScrollingObject>("Layer3", background.gameObject, 32).transform,
		};
		Make<Sun>("Sun", null, 10, 8);
		Make<FallDetect>("FallDetect", null, 0, -10).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200, 2);
		Make<LimitHeight>("LimitHeight", null, 0, 14).gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200, 2);

		GameObject canvas = Make("Canvas");
		UIManager ui = Make<UIManager>("UIGame", canvas);
		GameObject hud = ui.gameObject;
		ui.Som = sound;
		ui.gunIcon = Make<Animator>("GunIcon", hud).gameObject;
		ui.granadeIcon = Make<Animator>("GrenadeIcon", hud).gameObject;
		ui.energyBar = Make<Image>("EnergyBar", hud).gameObject.AddComponent<Energy>();
		ui.bulletCountUI = Make<Text>("Ammo", hud);
		ui.granadeUI = Make<Text>("Grenades", hud);
		ui.distance = Make<Text>("Distance", hud);
		ui.GoldpickupUI = Make<Text>("GoldPickup", hud);
		ui.LifeUI = Make<Text>("Life", hud);

		// The Pauser gets the player, the ad prefab and the HUD. The pause and lose panels are
		// each filled with their texts and then hidden, while the HUD stays active.
		Pauser pauser = Make<Pauser>("Pauser", canvas);
		pauser.norris = norris;
		pauser.AD = ad;
		pauser.UIGame = hud;
		pauser.UIPause = Make("UIPause", canvas);
		pauser.txtRun = Make<Text>("Run", pauser.UIPause);
		pauser.txtCoins = Make<Text>("RunCoins", pauser.UIPause);
		pauser.UIPause.SetActive(false);
		pauser.UILose = Make("UILose", canvas);
		pauser.txtRunLose = Make<Text>("RunLose", pauser.UILose);
		pauser.txtCoinsLose = Make<Text>("CoinsLose", pauser.UILose);
		pauser.txtBest = Make<Text>("Best", pauser.UILose);
		pauser.txtEnemies = Make<Text>("Enemies", pauser.UILose);
		pauser.UILose.SetActive(false);
	}
}
