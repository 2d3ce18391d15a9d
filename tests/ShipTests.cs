/*
 * Plays the game scene and checks flight bounds, the weapon table, pickups, damage, death and
 * restart, the HUD, pausing, collected credits and the bought items. StartGame loads level 1 and
 * runs 2.1 s so the start animation has handed over control, and Seconds turns time into frames at
 * 60 per second. Tests force states by writing statics such as Health and PlayerScore directly,
 * which Play resets before every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShipTests : Play
{
	static GameObject Ship { get { return Find("Ship"); } }

	[Fact]
	public void Job07_Flight()
	{
		Load(1);
		Host.Key("d");
		// During the first second the camera still plays GameStart and the key has not moved the
		// ship.
		Seconds(1);
		Assert.Equal("GameStart", Camera.main.animation.clip);
		Assert.Equal(0, Ship.transform.position.x);
		Seconds(2);
		// By 3 s the ship is near x 4 at height 1; a second later it rests at 5, the right bound.
		Assert.InRange(Ship.transform.position.x, 3.5f, 4.5f);
		Assert.Equal(1, Ship.transform.position.y);
		Seconds(1);
		Assert.Equal(5, Ship.transform.position.x);
		Host.Key("d");
		Host.Touch(64, 58);
		Seconds(3);
		// After the second d call and a left-pad touch the ship ends at -5, the left bound.
		Assert.Equal(-5, Ship.transform.position.x);
	}

	[Fact]
	public void Job08_Firing()
	{
		// The Blue level 3 upgrade is stored before the scene loads, so the rapid weapon at level
		// 3 below fires BulletRapidLV3 at 0.5 s instead of the table's BulletRapid at 0.1 s.
		PlayerPrefs.SetInt("BlueLevel3Super", 1);
		SidescrollControl ship = StartGame();
		Host.Key("space");
		Host.Frame();
		Assert.Equal(1, Count("BulletSingle(Clone)"));
		Assert.Equal(1, ship.audio.plays);
		Seconds(1.1f);
		// With no further key call, a second single shot appears within 1.1 s.
		Assert.Equal(2, Count("BulletSingle(Clone)"));
		ship.WeaponMode = 1;
		ship.WeaponLevel = 3;
		Seconds(1.1f);
		Assert.Equal(1, Count("BulletRapidLV3(Clone)"));
		Assert.Equal(0.5f, ship.WeaponRate);
	}

	/// <summary>
	/// Each row is weapon mode, weapon level, the level 2 and 3 upgrade flag for every colour, the
	/// expected shot prefab and the expected WeaponRate. A level 2 or 3 row with the flag at 0
	/// falls back to the base shot: mode 2 level 3 gives BulletTri at 1 s without the upgrade and
	/// BulletTriLV3 at 0.5 s with it.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 0, "BulletRapid", 0.25f)]
	[InlineData(1, 2, 1, "BulletRapidLV2", 0.2f)]
	[InlineData(1, 2, 0, "BulletRapid", 0.2f)]
	[InlineData(1, 3, 0, "BulletRapid", 0.1f)]
	[InlineData(2, 1, 0, "BulletTri", 0.9f)]
	[InlineData(2, 2, 1, "BulletTriLV2", 0.5f)]
	[InlineData(2, 3, 1, "BulletTriLV3", 0.5f)]
	[InlineData(2, 3, 0, "BulletTri", 1f)]
	[InlineData(3, 1, 0, "BulletBomblets", 1f)]
	[InlineData(3, 2, 1, "BulletBombletsLV2", 0.6f)]
	[InlineData(3, 3, 1, "BulletBombletsLV3", 0.5f)]
	[InlineData(3, 3, 0, "BulletBomblets", 0.3f)]
	public void WeaponTable(int mode, int level, int upgrade, string shot, float rate)
	{
		SidescrollControl ship = StartGame();
		ship.WeaponMode = mode;
		ship.WeaponLevel = level;
		ship.hasLevel2Blue = ship.hasLevel2Yellow = ship.hasLevel2Red = upgrade;
		ship.hasLevel3Blue = ship.hasLevel3Yellow = ship.hasLevel3Red = upgrade;
		Host.Key("space");
		Host.Frame();
		Assert.Equal(1, Count(shot + "(Clone)"));
		Assert.Equal(rate, ship.WeaponRate);
	}

	[Fact]
	public void Job09_PowerUpsAndDamage()
	{
		SidescrollControl ship = StartGame();
		PowerUpSpawner drops = Get<PowerUpSpawner>("LevelSetup");
		GameObject rapid = Spawn(drops.PowerUpRapid, 0, 20);
		Host.Frame();
		// One frame moves a pickup 0.1 down and turns it 10 degrees about y.
		Assert.Equal(19.9f, rapid.transform.position.y, 3);
		Assert.Equal(10, rapid.transform.rotation.eulerAngles.y, 1);
		Host.Contact(rapid, Ship);
		Assert.Equal(1, ship.WeaponMode);
		Assert.Equal(1, rapid.audio.plays);
		// On pickup the weapon mode becomes 1, the sound plays once and the object is hidden; it
		// is destroyed within the next 1.1 s.
		Assert.False(rapid.renderer.enabled);
		Seconds(1.1f);
		Assert.True(rapid == null);
		for (int i = 0; i < 3; i++) Host.Contact(Spawn(drops.PowerUpRapid, 0, 20), Ship);
		// Three more rapid pickups bring WeaponLevel to 3.
		Assert.Equal(3, ship.WeaponLevel);
		GameObject fighter = Spawn(Get<EnemySpawner>("LevelSetup").Enemy1, 0, 5);
		Host.Contact(Ship, fighter);
		// Ramming Enemy1 costs 10 health, drops the weapon back to mode 0, vibrates once and
		// shakes the camera.
		Assert.Equal(90, SidescrollControl.Health);
		Assert.Equal(0, ship.WeaponMode);
		Assert.Equal(1, Handheld.vibrations);
		Assert.Equal("Shake", Camera.main.animation.clip);
		GameObject health = Spawn(drops.HealthPickup, 0, 20);
		Host.Contact(health, Ship);
		Assert.Equal(100, SidescrollControl.Health);
		Assert.Equal(1, health.audio.plays);
		SidescrollControl.Health = 30;
		// The same pickup touched again after use adds nothing, so health stays at 30.
		Host.Contact(health, Ship);
		Assert.Equal(30, SidescrollControl.Health);
		Seconds(1.1f);
		Assert.True(health == null);
		ship.shieldActive = true;
		// With shieldActive set, Enemy3 leaves health unchanged; without it the same contact takes
		// the remaining 30 down to 0.
		Host.Contact(Ship, Spawn(Get<EnemySpawner>("LevelSetup").Enemy3, 0, 5));
		Assert.Equal(30, SidescrollControl.Health);
		ship.shieldActive = false;
		Host.Contact(Ship, Spawn(Get<EnemySpawner>("LevelSetup").Enemy3, 0, 5));
		Assert.Equal(0, SidescrollControl.Health);
		// A pickup spawned just above the bottom is gone after one frame of falling.
		GameObject missed = Spawn(drops.PowerUpTriple, 0, -24.95f);
		Host.Frame();
		Assert.True(missed == null);
	}

	[Fact]
	public void Job10_DeathAndGameOver()
	{
		StartGame();
		SidescrollControl.PlayerScore = 300;
		// Health 5 is low enough for the ship to be destroyed within two frames.
		SidescrollControl.Health = 5;
		Host.Frames(2);
		Assert.True(Ship == null);
		Assert.True(Pause.Activated && EnemySpawner.Reset);
		Assert.NotEqual(0, Count("Explosion(Clone)"));
		// The expected strings use the score as it reads after death.
		int score = SidescrollControl.PlayerScore;
		Assert.True(Drew("GAME OVER") && Drew("Final Score:" + score) && Drew("NEW High Score:" + score));
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		// Difficulty is raised to 3 so the restart click can be seen setting it back to 1.
		EnemySpawner.Difficulty = 3;
		Host.Click(400, 190);
		Assert.False(Pause.Activated || EnemySpawner.Reset || EnemySpawner.Locked);
		Assert.Equal(100, SidescrollControl.Health);
		Assert.Equal(0, SidescrollControl.PlayerScore);
		Assert.Equal(1, EnemySpawner.Difficulty);
		Assert.NotNull(Ship);
		Seconds(2.1f);
		// A second death with the same score draws the High Score label at (300,220).
		SidescrollControl.Health = 0;
		Host.Frames(2);
		Assert.True(Drew("Label (300,220 200x50) High Score:" + score));
		Host.Click(750, 450);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Leaving to the menu and starting again shows no game over and restores full health.
		StartGame();
		Assert.False(Drew("GAME OVER"));
		Assert.NotNull(Ship);
		Assert.Equal(100, SidescrollControl.Health);
	}

	[Fact]
	public void Job11_HudAndAds()
	{
		StartGame();
		SidescrollControl.PlayerScore = 7;
		SidescrollControl.Health = 60;
		GameObject ad = Find("AdAPI");
		// The ad object is switched off first so the frame below can be seen turning it back on.
		ad.active = false;
		Screen.height = 800;
		Host.Frame();
		// With Screen.height at 800 the score label sits at (10,22), and the health bar is 60 wide
		// for 60 health.
		Assert.True(Drew("Label (10,22 100x50) Score:7") && Drew("Texture (10,20 60x10) HealthBar"));
		Assert.True(ad.active);
		SidescrollControl.Health = 0;
		Host.Frames(2);
		Assert.True(ad.GetComponent<AdPlugin>().shown);
		// The click at (400,350) after death hides the ad again, and no errors are logged along
		// the way.
		Host.Click(400, 350);
		Assert.False(ad.GetComponent<AdPlugin>().shown);
		Assert.Empty(Host.Errors);
		// With the Ouya flag set, a reload turns the camera 90 degrees about z and places it at y
		// 8, z -10.
		EnemySpawner.Ouya = true;
		Load(1);
		Assert.Equal(90, Camera.main.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(8, Camera.main.transform.position.y, 0);
		Assert.Equal(-10, Camera.main.transform.position.z);
	}

	[Fact]
	public void Job12_Pause()
	{
		StartGame();
		// The button at (750,450) toggles pause: time stops and the music is muted, and a second
		// click restores time 1 and volume 0.5.
		Host.Click(750, 450);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Find("Music").audio.volume);
		Assert.True(Drew("Resume"));
		Host.Click(750, 450);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, Find("Music").audio.volume);
		Assert.False(Drew("Box (0,0 800x480)"));
		// The full-screen box is absent at full health but drawn once health is 10.
		SidescrollControl.Health = 10;
		Host.Frame();
		Assert.True(Drew("Box (0,0 800x480)"));
	}

	[Fact]
	public void Job13_Credits()
	{
		PlayerPrefs.SetInt("Credits", 10000);
		PlayerPrefs.SetInt("BankTimer", 1799);
		Load(0);
		SidescrollControl ship = StartGame();
		// The bank timer set to 1799 has paid 25 on 10000 credits by the time the game has
		// started.
		Assert.Equal(10025, PlayerPrefs.GetInt("Credits"));
		GameObject credit = Get<EnemySpawner>("LevelSetup").Enemy1.GetComponent<EnemySettings>().Credit;
		GameObject first = Spawn(credit, 3, 4);
		Seconds(0.9f);
		// A credit stays put for its first 0.9 s and has drifted left, to between x 2 and 3, by
		// 1.4 s.
		Assert.Equal(3, first.transform.position.x);
		Seconds(0.5f);
		Assert.InRange(first.transform.position.x, 2, 2.9999f);
		Host.Contact(first, Ship);
		Host.Frame();
		Assert.True(first == null);
		Assert.Equal("1@", ship.CreditGui.text);
		Seconds(1);
		Host.Contact(Spawn(credit, 0, 1), Ship);
		Seconds(1.5f);
		// Two credits collected 1 s apart are still not stored 1.5 s after the second; 0.6 s later
		// both have been added and CreditHistory reads 2.
		Assert.Equal(10025, PlayerPrefs.GetInt("Credits"));
		Seconds(0.6f);
		Assert.Equal(10027, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(2, PlayerPrefs.GetInt("CreditHistory"));
	}

	[Fact]
	public void Job14_RocketsDeathRayShield()
	{
		PlayerPrefs.SetInt("Rockets", 3);
		PlayerPrefs.SetInt("DeathRays", 1);
		PlayerPrefs.SetInt("Shields", 1);
		SidescrollControl ship = StartGame();
		// The rocket count from prefs is shown followed by a space.
		Assert.Equal("3 ", ship.RocketButton.transform.FindChild("Amount").GetComponent<GUIText>().text);
		int enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		Host.Click(736, 144);
		Host.Frame();
		// One rocket is launched for each object tagged Enemy when the button is clicked.
		Assert.Equal(enemies, Count("Rocket(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("Rockets"));
		Host.Click(736, 144);
		Assert.Equal(1, ship.RocketAmmo);
		Host.Click(736, 216);
		Host.Frame();
		Assert.True(ship.DeathRay.active);
		Assert.Equal(0, PlayerPrefs.GetInt("DeathRays"));
		Seconds(5.1f);
		// The death ray and its button have both switched off after 5.1 s.
		Assert.False(ship.DeathRay.active || ship.DeathRayButton.active);
		Host.Click(736, 288);
		Host.Frame();
		ForceField shield = ship.Shield.GetComponent<ForceField>();
		// Activating a shield uses up the stored one and gives it 5 health; an enemy bullet costs
		// 1, and ramming Enemy3 shuts it down within two frames.
		Assert.True(ship.Shield.active && shield.Health == 5);
		Assert.Equal(0, PlayerPrefs.GetInt("Shields"));
		Host.Contact(ship.Shield, Spawn(Get<EnemySpawner>("LevelSetup").Enemy1.GetComponent<EnemySettings>().EnemyBullet, 0, 3));
		Assert.Equal(4, shield.Health);
		Host.Contact(ship.Shield, Spawn(Get<EnemySpawner>("LevelSetup").Enemy3, 0, 3));
		Host.Frames(2);
		Assert.False(ship.shieldActive || ship.Shield.active);
	}

	[Fact]
	public void ShieldStages()
	{
		SidescrollControl ship = StartGame();
		ship.shieldActive = true;
		Host.Frame();
		ForceField shield = ship.Shield.GetComponent<ForceField>();
		// Expected _TintColor after 0, 1, 2, 3 and 4 bullet hits, each read 0.6 s after the
		// previous hit; the fifth hit switches the shield off.
		Color32[] tints = { new Color32(120, 255, 56, 70), new Color32(255, 220, 62, 59), new Color32(255, 150, 37, 59), new Color32(255, 70, 15, 59), new Color32(255, 0, 0, 59) };
		Transform bullet = Get<EnemySpawner>("LevelSetup").Enemy1.GetComponent<EnemySettings>().EnemyBullet;
		foreach (Color32 tint in tints)
		{
			Seconds(0.6f);
			Color32 shown = ship.Shield.renderer.material.GetColor("_TintColor");
			Assert.Equal(new[] { tint.r, tint.g, tint.b, tint.a }, new[] { shown.r, shown.g, shown.b, shown.a });
			Host.Contact(ship.Shield, Spawn(bullet, 0, 3));
		}
		Host.Frame();
		Assert.False(ship.Shield.active);
	}
}
