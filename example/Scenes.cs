// Builds each level of the game in code from the real classes of src/, as the engine would from
// its scene files (those are not part of the project). Meshes, textures and skins are blank
// placeholders. GUI pads are placed in viewport units (0..1) on the screen.
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Each builder is run by Host.Load after the previous level's objects are removed and builds the
/// whole level at once; objects from Make join the scene, while those from Prefab are kept out of
/// it and only serve as originals that scripts copy with Instantiate.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These indices and names are what Application.loadedLevel and loadedLevelName report, and the
	/// levelToLoad names given below ("Store", "Menu") refer to them.
	/// </summary>
	public static void Register()
	{
		Host.Level(0, "Menu", MenuScene);
		Host.Level(1, "Game", GameScene);
		Host.Level(2, "Customize", CustomizeScene);
		Host.Level(3, "Store", StoreScene);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// The tag is set on the prefab itself; Host.CopyTree copies tag and active state into each
	/// Instantiate copy, so every spawned object carries it.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject g = Host.Prefab(name);
		g.tag = tag;
		return g;
	}

	static Texture Art(string name) { return new Texture { name = name }; }

	// A solid or trigger body; physics moves it by its velocity.
	static GameObject Body(GameObject g, bool trigger, float fall = 0)
	{
		// fall gives a downward speed; Host.Frame adds velocity times Time.deltaTime to the
		// position each frame, so fall 3 moves the object 3 units down per second of game time.
		g.AddComponent<Rigidbody>().velocity = new Vector3(0, -fall, 0);
		// Host.Contact sends OnTriggerEnter when either side's collider is a trigger and
		// OnCollisionEnter only when both are solid, so this flag picks which message the scripts
		// get.
		g.AddComponent<Collider>().isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// x and y are the pad's centre and width and height its size, all in viewport units: the Play
	/// pad (0.5, 0.6, 0.3 by 0.15) covers 0.35..0.65 across and 0.525..0.675 up, that is 280..520
	/// by 252..324 pixels on the 800 by 480 screen.
	/// </summary>
	static GameObject Pad(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject g = Make(name, parent, x, y);
		g.transform.localScale = new Vector3(width, height, 1);
		g.AddComponent<GUITexture>().texture = Art(name);
		return g;
	}

	static GUIButton Press(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		return Pad(name, x, y, width, height, parent).AddComponent<GUIButton>();
	}

	static Joystick Stick(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		// A Joystick pad whose ButtonSettings is wired to that same Joystick and given textures
		// named after the pad with "Down" and "Up" appended, such as PlayDown and PlayUp.
		GameObject pad = Pad(name, x, y, width, height, parent);
		Joystick stick = pad.AddComponent<Joystick>();
		ButtonSettings look = pad.AddComponent<ButtonSettings>();
		look.Input = stick;
		look.TexDown = Art(name + "Down");
		look.TexUp = Art(name + "Up");
		look.colorMatch = true;
		return stick;
	}

	/// <summary>
	/// A fresh array of three blank meshes on each call; within a scene the model, its ColorChange
	/// and the controls or GUI share one array, and each model starts on meshes[0].
	/// </summary>
	static Mesh[] ShipMeshes() { return new[] { new Mesh { name = "Ship0" }, new Mesh { name = "Ship1" }, new Mesh { name = "Ship2" } }; }

	static void MenuScene()
	{
		// The MainCamera tag is what Camera.main searches for, through FindWithTag.
		Make("Main Camera", null, 0, 0, -10, "MainCamera").AddComponent<Camera>();
		Menu menu = Make("Menu").AddComponent<Menu>();
		menu.Play = Stick("Play", 0.5f, 0.6f, 0.3f, 0.15f);
		menu.Customize = Stick("Customize", 0.5f, 0.35f, 0.3f, 0.15f);
		LevelLoad store = Make("StoreLoader").AddComponent<LevelLoad>();
		store.levelToLoad = "Store";
		store.Button = Press("StoreButton", 0.5f, 0.12f, 0.3f, 0.12f);
		Pad("Button", 0.1f, 0.9f, 0.1f, 0.1f).AddComponent<Button>();
		Make("BankTimer").AddComponent<Interest>();
		GameObject count = Make("CreditCount");
		count.AddComponent<LiveCreditCheck>().Text = count.AddComponent<GUIText>();
	}

	static void GameScene()
	{
		// Prefabs come first because the components built further down keep references to them;
		// HitEffect gets a lifetime of 1 while Explosion keeps that component's own default.
		GameObject hit = Prefab("HitEffect");
		hit.AddComponent<Explosion>().lifetime = 1;
		GameObject explosion = Prefab("Explosion");
		explosion.AddComponent<Explosion>();
		explosion.AddComponent<Light>().range = 0;
		GameObject scrap = Body(Prefab("Scrap"), true);
		scrap.AddComponent<RandomizedForce>();
		GameObject credit = Body(Prefab("Credit", "Credit"), true);
		credit.AddComponent<Credit>();
		GameObject enemyBullet = Body(Prefab("EnemyBullet", "EnemyBullet"), true);
		enemyBullet.AddComponent<BulletEnemy>();

		// Every player shot is a trigger prefab tagged Bullet that uses HitEffect for both hit and
		// pass effects; stops goes to doDestroy, and only BulletRapidLV3, BulletTriLV3 and Boosh
		// are built with false.
		System.Func<string, bool, GameObject> shot = (name, stops) =>
		{
			GameObject b = Body(Prefab(name, "Bullet"), true);
			Bullet bullet = b.AddComponent<Bullet>();
			bullet.hitEffect = hit;
			bullet.passEffect = hit;
			bullet.doDestroy = stops;
			return b;
		};
		GameObject blast = Body(Prefab("Bomblets", "Bullet"), true);
		BlastWave wave = blast.AddComponent<BlastWave>();
		wave.startSize = 1;
		wave.hitEffect = hit;
		System.Func<string, GameObject> bomb = name =>
		{
			GameObject b = Body(Prefab(name, "Bullet"), true);
			b.AddComponent<BombletBullet>().Bomblets = blast.transform;
			return b;
		};
		GameObject missile = Body(Prefab("Rocket", "Rocket"), true);
		LockOnMissile lockOn = missile.AddComponent<LockOnMissile>();
		lockOn.hitEffect = explosion;
		lockOn.lockPick = Art("Lock");
		GameObject rockets = Prefab("Rockets");
		rockets.AddComponent<RocketSpawner>().rocket = missile;

		// Solid enemy prefab with a Firepoint child one unit below it; shooter goes to
		// EnemySettings.Shooter, with Fighter built as false and Gunship as true.
		System.Func<string, bool, GameObject> enemy = (name, shooter) =>
		{
			GameObject e = Body(Prefab(name, "Enemy"), false);
			e.AddComponent<AudioSource>();
			EnemySettings settings = e.AddComponent<EnemySettings>();
			settings.Firepoint = Make("Firepoint", e, 0, -1).transform;
			// LookRotation(-Vector3.up, Vector3.forward) turns the firepoint's forward axis
			// straight down, with its up axis along world forward.
			settings.Firepoint.rotation = Quaternion.LookRotation(-Vector3.up, Vector3.forward);
			settings.EnemyBullet = enemyBullet.transform;
			settings.Explosion = explosion.transform;
			settings.Scrap = scrap.transform;
			settings.Credit = credit;
			settings.Shooter = shooter;
			return e;
		};
		// The turret falls 2 units a second; among the bodies built here only it, Asteroid (3),
		// Star (8) and Nebula (2) get a falling speed.
		GameObject turret = Body(Prefab("Turret", "Enemy"), false, 2);
		turret.AddComponent<AudioSource>();
		Turret gun = turret.AddComponent<Turret>();
		gun.Firepoint = Make("Firepoint", turret, 0, -1).transform;
		gun.EnemyBullet = enemyBullet.transform;
		gun.Explosion = explosion.transform;
		gun.Scrap = scrap.transform;
		gun.Delay = 1;
		GameObject mine = Body(Prefab("Mine", "Mine"), false);
		Mine trap = mine.AddComponent<Mine>();
		trap.Health = 3;
		trap.Explosion = explosion;
		trap.hitParticle = hit;
		trap.field = mine.AddComponent<Renderer>();
		GameObject asteroid = Body(Prefab("Asteroid", "Asteroid"), false, 3);
		Asteroid rock = asteroid.AddComponent<Asteroid>();
		rock.Explosion = explosion;
		rock.Credit = credit;
		GameObject boss = Body(Prefab("Boss", "Enemy"), false);
		Boss chief = boss.AddComponent<Boss>();
		chief.EnemyBullet = enemyBullet.transform;
		chief.Explosion = explosion.transform;
		chief.Scrap = scrap.transform;

		System.Func<string, string, GameObject> pickup = (name, tag) =>
		{
			// Pickups are triggers except the one tagged Health, which is solid, so Host.Contact
			// gives it OnCollisionEnter whenever the other side is solid too.
			GameObject p = Body(Prefab(name, tag), tag != "Health");
			p.AddComponent<Pickup>();
			p.AddComponent<AudioSource>();
			p.AddComponent<Renderer>();
			return p;
		};
		// Both background prefabs use Star, but only the nebula's lifetime is set, to 30.
		GameObject star = Body(Prefab("Star"), true, 8);
		star.AddComponent<Star>();
		GameObject nebula = Body(Prefab("Nebula"), true, 2);
		nebula.AddComponent<Star>().lifetime = 30;

		// The ship and its controls stand under one parent, which dies with the ship; REPLAY
		// makes a new one from this prefab.
		Mesh[] meshes = ShipMeshes();
		GameObject rig = Prefab("PlayerShip");
		GameObject ship = Body(Make("Ship", rig, 0, 1, 0, "Player"), false);
		ship.AddComponent<MeshFilter>().mesh = meshes[0];
		ship.AddComponent<Renderer>();
		ship.AddComponent<AudioSource>();
		SidescrollControl control = ship.AddComponent<SidescrollControl>();
		ColorChange paint = ship.AddComponent<ColorChange>();
		paint.Ship = ship;
		paint.Changeables = new[] { ship };
		paint.PlayerMeshs = meshes;
		control.Skin = new GUISkin();
		control.Explosion = explosion.transform;
		control.Scrap = scrap.transform;
		control.BulletSingle = shot("BulletSingle", true).transform;
		control.BulletRapid = shot("BulletRapid", true).transform;
		// The LV2 and LV3 rapid and triple shots are handed over as GameObjects while the other
		// shots go as Transforms, following the types of those fields.
		control.BulletRapidLV2 = shot("BulletRapidLV2", true);
		control.BulletRapidLV3 = shot("BulletRapidLV3", false);
		control.BulletTri = shot("BulletTri", true).transform;
		control.BulletTriLV2 = shot("BulletTriLV2", true);
		control.BulletTriLV3 = shot("BulletTriLV3", false);
		control.BulletBomblets = bomb("BulletBomblets").transform;
		control.BulletBombletsLV2 = bomb("BulletBombletsLV2").transform;
		control.BulletBombletsLV3 = bomb("BulletBombletsLV3").transform;
		control.Rockets = rockets.transform;
		control.Changeables = new[] { ship };
		control.ShipModels = meshes;
		control.Firepoint = Make("Firepoint", ship, 0, 2).transform;
		GameObject shield = Make("Shield", ship, 0, 1, 0, "ForceField");
		shield.AddComponent<Renderer>();
		shield.AddComponent<Collider>().isTrigger = true;
		shield.AddComponent<ForceField>();
		control.Shield = shield;
		GameObject ray = Make("DeathRay", ship, 0, 2);
		SuperLaser laser = ray.AddComponent<SuperLaser>();
		laser.Boosh = shot("Boosh", false);
		// The death ray fires from the ship's own Firepoint, two units up, and its Boosh shot is
		// built with doDestroy false.
		laser.Firepoint = control.Firepoint;
		control.DeathRay = ray;
		System.Func<string, float, GameObject> ammo = (name, y) =>
		{
			// Each ammo button sits at x 0.92 at the given height (0.3, 0.45, 0.6), 0.1 by 0.12 of
			// the screen, under the rig, with an Amount child holding a GUIText.
			GameObject button = Press(name, 0.92f, y, 0.1f, 0.12f, rig).gameObject;
			Make("Amount", button).AddComponent<GUIText>();
			return button;
		};
		control.RocketButton = ammo("RocketButton", 0.3f);
		control.DeathRayButton = ammo("DeathRayButton", 0.45f);
		control.ShieldButton = ammo("ShieldButton", 0.6f);
		control.creditGUI = Make("CreditText", rig);
		control.CreditGui = control.creditGUI.AddComponent<GUIText>();
		GameObject touch = Make("TouchControls", rig);
		control.TouchControls = touch;
		control.LeftDpad = Pad("LeftDpad", 0.08f, 0.12f, 0.12f, 0.2f, touch).AddComponent<Joystick>();
		control.RightDpad = Pad("RightDpad", 0.24f, 0.12f, 0.12f, 0.2f, touch).AddComponent<Joystick>();
		// Dpad spans both pads: LeftDpad covers 0.02..0.14 across, RightDpad 0.18..0.30 and Dpad
		// 0.02..0.30, so a touch on either side lies inside Dpad as well.
		DpadSettings dpad = Pad("Dpad", 0.16f, 0.12f, 0.28f, 0.2f, touch).AddComponent<DpadSettings>();
		dpad.LeftInput = control.LeftDpad;
		dpad.RightInput = control.RightDpad;
		dpad.LeftTex = Art("DpadLeft");
		dpad.RightTex = Art("DpadRight");
		dpad.MiddleTex = Art("DpadMiddle");
		control.jumpTouchPad = Stick("FirePad", 0.8f, 0.12f, 0.15f, 0.2f, touch);

		// Only this copy of the rig is live: Host.Clone copies the tree, points references into
		// the rig (firepoint, shield, buttons, pads) at the copy's parts, leaves references to
		// other prefabs as they are, and wakes the copy's behaviours at once.
		GameObject player = (GameObject)Object.Instantiate(rig, Vector3.zero, Quaternion.identity);
		GameObject ad = Make("AdAPI");
		ad.AddComponent<AdPlugin>();
		GameObject cam = Make("Main Camera", null, 0, 5, -10, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		Pause pause = cam.AddComponent<Pause>();
		// Pause gets the rig prefab as Player, not the live copy.
		pause.Player = rig.transform;
		pause.HealthBar = Art("HealthBar");
		pause.HealthBarBackground = Art("HealthBarBackground");
		pause.GameGUISkin = new GUISkin();
		pause.mainCam = cam;
		pause.AdAPI = ad;
		pause.useAdd = true;
		// The camera follows the live copy's Ship child, found by name; it starts 5 up and 10
		// back.
		cam.AddComponent<SmoothFollow2D>().target = player.transform.FindChild("Ship");
		Make("Music", null, 0, 0, 0, "MusicSource").AddComponent<AudioSource>();

		GameObject setup = Make("LevelSetup");
		EnemySpawner spawner = setup.AddComponent<EnemySpawner>();
		spawner.Enemy1 = enemy("Fighter", false).transform;
		spawner.Enemy2 = turret.transform;
		spawner.Enemy3 = mine.transform;
		spawner.Enemy4 = enemy("Gunship", true).transform;
		AsteroidSpawner field = setup.AddComponent<AsteroidSpawner>();
		field.Asteroid = asteroid;
		field.Alert = Art("Alert");
		field.spawnRate = 20;
		field.spawnRate2 = 5;
		PowerUpSpawner drops = setup.AddComponent<PowerUpSpawner>();
		drops.PowerUpRapid = pickup("PowerUpRapid", "PowerUpRapid").transform;
		drops.PowerUpTriple = pickup("PowerUpTri", "PowerUpTri").transform;
		drops.PowerUpBomblet = pickup("PowerUpBomblets", "PowerUpBomblets").transform;
		drops.HealthPickup = pickup("HealthPickup", "Health").transform;
		SingleSpawner single = setup.AddComponent<SingleSpawner>();
		single.@object = asteroid;
		single.spawnRate = 30;
		single.canSpawn = true;
		BossSystem bosses = Make("BossSystem", setup).AddComponent<BossSystem>();
		bosses.Bosses = new[] { boss };
		bosses.countdownTime = 120;
		bosses.canSpawn = false;
		bosses.Alert = Art("Alert");

		Make("Starfield").AddComponent<Starfield>().Star = star.transform;
		Make("Nebulafield").AddComponent<Nebulafield>().Nebula = nebula.transform;
		GameObject sky = Make("Sky");
		sky.AddComponent<Renderer>();
		sky.AddComponent<SkyFade>().fadeTime = 2;
		GameObject runway = Make("Runway");
		runway.AddComponent<Renderer>();
		runway.AddComponent<Runway>().fadeTime = 1;
		GameObject wreck = Make("Wreck", null, 2, 8);
		wreck.AddComponent<Shatter>();
		wreck.AddComponent<ShatterTool>();
	}

	static void CustomizeScene()
	{
		Mesh[] meshes = ShipMeshes();
		GameObject model = Make("ShipModel");
		model.AddComponent<MeshFilter>().mesh = meshes[0];
		model.AddComponent<Renderer>();
		CustomizeGui gui = Make("CustomizeGui").AddComponent<CustomizeGui>();
		gui.Skin = new GUISkin();
		gui.leftButton = Press("Left", 0.1f, 0.5f, 0.12f, 0.2f);
		gui.rightButton = Press("Right", 0.9f, 0.5f, 0.12f, 0.2f);
		gui.PlayerMeshs = meshes;
		gui.PlayerModel = model;
		ColorChange paint = model.AddComponent<ColorChange>();
		paint.Ship = model;
		paint.Changeables = new[] { model };
		paint.PlayerMeshs = meshes;
		paint.Live = true;
		Pad("Tint", 0.5f, 0.9f, 0.4f, 0.1f).AddComponent<ColorMatch>();
	}

	/// <summary>
	/// One row per store page; each name is both the button object's name and the Shop's itemToBuy.
	/// </summary>
	static readonly string[][] Items =
	{
		new[] { "Rockets", "DeathRay", "Shield" },
		new[] { "BlueLevel2Super", "YellowLevel2Super", "RedLevel2Super" },
		new[] { "BlueLevel3Super", "YellowLevel3Super", "RedLevel3Super" },
		new[] { "MiningLaser" },
	};

	static void StoreScene()
	{
		Store store = Make("Store").AddComponent<Store>();
		store.leftButton = Press("PageLeft", 0.06f, 0.5f, 0.1f, 0.2f);
		store.rightButton = Press("PageRight", 0.94f, 0.5f, 0.1f, 0.2f);
		store.Pages = new GameObject[Items.Length];
		for (int p = 0; p < Items.Length; p++)
		{
			store.Pages[p] = Make("Page" + p);
			Shop[] shops = new Shop[Items[p].Length];
			for (int i = 0; i < shops.Length; i++)
			{
				// Items sit left to right at x 0.25, 0.5 and 0.75, each 0.2 wide and 0.25 high,
				// all at mid height; page 3's single item stands at 0.25.
				GameObject item = Press(Items[p][i], 0.25f + 0.25f * i, 0.5f, 0.2f, 0.25f, store.Pages[p]).gameObject;
				item.AddComponent<AudioSource>();
				shops[i] = item.AddComponent<Shop>();
				shops[i].itemToBuy = Items[p][i];
				// Only the one-time upgrades (pages 1 to 3) show a check; Shop manages no other.
				if (p > 0) shops[i].Check = Pad("Check", 0.25f + 0.25f * i, 0.4f, 0.05f, 0.05f, item);
			}
			// Only page 0 starts active; SetActiveRecursively also sets every button and check
			// under each page, and the host gives inactive objects no callbacks.
			store.Pages[p].SetActiveRecursively(p == 0);
		}
		GameObject count = Make("CreditCount");
		count.AddComponent<LiveCreditCheck>().Text = count.AddComponent<GUIText>();
		GameObject bankView = Make("Bank");
		OmniBank bank = bankView.AddComponent<OmniBank>();
		bank.earnedMoneyGUI = Make("Earned", bankView).AddComponent<GUIText>();
		bank.interestMoneyGUI = Make("Interest", bankView).AddComponent<GUIText>();
		bank.spentMoneyGUI = Make("Spent", bankView).AddComponent<GUIText>();
		bank.currentMoneyGUI = Make("Current", bankView).AddComponent<GUIText>();
		LevelLoad back = Make("MenuLoader").AddComponent<LevelLoad>();
		back.levelToLoad = "Menu";
		back.Button = Press("Back", 0.1f, 0.1f, 0.2f, 0.12f);
	}
}
