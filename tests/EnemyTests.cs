/*
 * Drives the enemy side of level 1 through the Play base and Host: the spawners on LevelSetup, the
 * boss system, and each enemy kind's aim, fire, damage, score and death. Tests write static
 * spawner state such as GameTimer, Locked, Reset and Difficulty, or fields such as spawnRate and
 * canSpawn, then step frames or seconds and count clones by name, so the order of writing a field
 * and stepping a frame matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	static EnemySpawner Spawner { get { return Get<EnemySpawner>("LevelSetup"); } }
	static Transform EnemyShot { get { return Spawner.Enemy1.GetComponent<EnemySettings>().EnemyBullet; } }

	[Fact]
	public void Job15_EnemyWaves()
	{
		Load(1);
		Assert.Equal(1, Count("Fighter(Clone)"));
		Seconds(5.1f);
		Assert.Equal(2, Count("Fighter(Clone)"));
		Assert.Equal(4.99f, EnemySpawner.spawnRate, 3);
		EnemySpawner.Locked = true;
		float gameTime = EnemySpawner.GameTimer;
		Seconds(1);
		// With Locked set, a full second of play must leave GameTimer where it was.
		Assert.Equal(gameTime, EnemySpawner.GameTimer);
		EnemySpawner.Locked = false;
		EnemySpawner.Reset = true;
		EnemySpawner.Difficulty = 3;
		Host.Frame();
		Assert.Equal(1, EnemySpawner.Difficulty);
		// One frame with Reset set must put Difficulty back to 1 and the two timers at a sum of 0;
		// Reset is cleared afterwards so that later frames run normally.
		Assert.Equal(0, EnemySpawner.GameTimer + EnemySpawner.Timer);
		EnemySpawner.Reset = false;
		Host.Frame();
		Find("LevelSetup").SendMessage("ShutDown");
		Spawner.canSpawn = true;
		Host.Frame();
		// After ShutDown no fighter clone may appear even with canSpawn forced on, and StartUp
		// must bring one back within a frame.
		Assert.Equal(0, Count("Fighter(Clone)"));
		Find("LevelSetup").SendMessage("StartUp");
		Host.Frame();
		Assert.Equal(1, Count("Fighter(Clone)"));
	}

	[Fact]
	public void DifficultySteps()
	{
		Load(1);
		int difficulty = 1;
		foreach (int step in new[] { 15, 30, 40 })
		{
			// GameTimer is set 0.02 s short of each threshold. If it grows by 1/60 s a frame,
			// 14.98 becomes about 14.997 and Difficulty stays; the next frame passes 15 and raises
			// Difficulty by one.
			EnemySpawner.GameTimer = step - 0.02f;
			Host.Frame();
			Assert.Equal(difficulty, EnemySpawner.Difficulty);
			Host.Frame();
			Assert.Equal(++difficulty, EnemySpawner.Difficulty);
		}
		EnemySpawner.spawnRate = 0;
		Seconds(2);
		// With spawnRate at 0 and difficulty at 4, two seconds must yield at least one clone of
		// each kind.
		foreach (string kind in new[] { "Fighter", "Turret", "Mine", "Gunship" }) Assert.NotEqual(0, Count(kind + "(Clone)"));
	}

	[Fact]
	public void Job16_AsteroidFields()
	{
		Load(1);
		AsteroidSpawner field = Get<AsteroidSpawner>("LevelSetup");
		Seconds(20.1f);
		Assert.InRange(field.fieldLength, 10, 39);
		Assert.InRange(field.spawnRate, 60, 299);
		Assert.True(Drew("Alert"));
		Assert.Equal(0, Count("Asteroid(Clone)"));
		Seconds(5);
		int spawned = Count("Asteroid(Clone)");
		// Five seconds after the alert, the number of asteroid clones must equal fieldLength.
		Assert.Equal(field.fieldLength, spawned);
		Assert.False(Drew("Alert"));
		Find("LevelSetup").SendMessage("ShutDown");
		field.spawnRate = 1;
		Seconds(8);
		Assert.True(field.canSpawn);
		// After ShutDown, even a spawnRate of 1 and eight seconds add no asteroid, though canSpawn
		// is true again.
		Assert.Equal(spawned, Count("Asteroid(Clone)"));
	}

	[Fact]
	public void Job17_DropsAndSingleSpawns()
	{
		Load(1);
		// Counts PowerUp objects still above y = 19; one is expected at load, none at 9.9 s and
		// one again at 10.1 s.
		System.Func<int> fresh = () => Host.Scene().Count(g => g.name.StartsWith("PowerUp") && g.transform.position.y > 19);
		Assert.Equal(1, fresh());
		Seconds(9.9f);
		Assert.Equal(0, fresh());
		Seconds(0.2f);
		Assert.Equal(1, fresh());
		Get<PowerUpSpawner>("LevelSetup").spawnRate = 0;
		Seconds(4);
		Assert.NotEqual(0, Count("HealthPickup(Clone)"));
		Find("LevelSetup").SendMessage("ShutDown");
		SingleSpawner single = Get<SingleSpawner>("LevelSetup");
		Seconds(30);
		Assert.Equal(0, Count("Asteroid(Clone)"));
		single.canSpawn = false;
		Find("LevelSetup").SendMessage("StartUp");
		Get<AsteroidSpawner>("LevelSetup").shutDown = true;
		Seconds(1);
		Assert.Equal(0, Count("Asteroid(Clone)"));
		single.canSpawn = true;
		Host.Frame();
		Assert.Equal(1, Count("Asteroid(Clone)"));
		Assert.InRange(single.spawnRate, 5, 119);
	}

	[Fact]
	public void Job18_Bosses()
	{
		SidescrollControl ship = StartGame();
		BossSystem system = Get<BossSystem>("BossSystem");
		system.countdownTime = 3;
		Seconds(1);
		GameObject boss = Find("Boss(Clone)");
		Assert.True(Spawner.shutDown && system.shutDown);
		Assert.True(Drew("Alert"));
		Seconds(4);
		Assert.Equal(10, boss.transform.position.y);
		Assert.Equal(-3, boss.rigidbody.velocity.x);
		GameObject shot = Spawn(ship.BulletSingle, 0, 9);
		// Destroy only queues the object, so the same shot can land 99 hits before the frame; 99
		// hits leave the boss alive, and one more kills it.
		for (int i = 0; i < 99; i++) Host.Contact(shot, boss);
		Host.Frame();
		Assert.NotNull(boss);
		int score = SidescrollControl.PlayerScore;
		float power = ship.Power;
		Host.Contact(Spawn(ship.BulletSingle, 0, 9), boss);
		Host.Frame();
		Assert.True(boss == null);
		Assert.Equal(score + 1000, SidescrollControl.PlayerScore);
		// The kill is expected to pay 1000 score and 10 power and to clear both shutDown flags.
		Assert.Equal(power + 10, ship.Power);
		Assert.False(Spawner.shutDown || system.shutDown);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(2, Count("Scrap(Clone)"));
		GameObject second = Spawn(system.Bosses[0], 0, 10);
		Host.Contact(Spawn(ship.Rockets.GetComponent<RocketSpawner>().rocket, 0, 9), second);
		Host.Frame();
		Assert.True(second == null);
		SidescrollControl.Health = 0;
		Host.Frame();
		score = SidescrollControl.PlayerScore;
		Seconds(3.1f);
		Assert.Equal(score + 1000, SidescrollControl.PlayerScore);
		Assert.Equal(0, Count("Boss(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job19_Turret()
	{
		StartGame();
		GameObject turret = Spawn(Spawner.Enemy2, 0, 20);
		Host.Frame();
		Vector3 toShip = (Find("Ship").transform.position - turret.transform.position).normalized;
		// A dot product above 0.99 puts the turret's facing within about 8 degrees of the ship,
		// since acos 0.99 ≈ 8.1°.
		Assert.True(Vector3.Dot(turret.transform.forward, toShip) > 0.99f);
		Seconds(4.5f);
		Assert.Equal(0, Count("EnemyBullet(Clone)"));
		Seconds(1);
		GameObject shot = Find("EnemyBullet(Clone)");
		Assert.True(shot.rigidbody.velocity.y < -7);
		Assert.Equal(1, turret.audio.plays);
		turret.transform.position = new Vector3(7, 8, 0);
		Host.Frame();
		Assert.Equal(5, turret.transform.position.x);
		Host.Contact(shot, Find("Ship"));
		int score = SidescrollControl.PlayerScore;
		GameObject bullet = Spawn(Control.BulletSingle, 5, 7);
		for (int i = 0; i < 3; i++) Host.Contact(bullet, turret);
		Host.Frame();
		Assert.True(turret == null && shot == null);
		// Three bullet hits kill the turret for 1 point; the enemy shot that touched the ship is
		// gone too.
		Assert.Equal(score + 1, SidescrollControl.PlayerScore);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(1, Count("Scrap(Clone)"));
		GameObject sideways = Spawn(EnemyShot, 24.9f, 0);
		sideways.transform.rotation = Quaternion.LookRotation(Vector3.right, Vector3.up);
		Spawn(Spawner.Enemy4, 0, 10);
		Seconds(2.1f);
		GameObject down = Find("EnemyBullet(Clone)");
		// A shot heading along +x from x = 24.9 must be gone within 2.1 s, while the Enemy4 clone
		// fires one downward.
		Assert.True(sideways == null && down.rigidbody.velocity.y < -7);
		Seconds(5.5f);
		Assert.True(down == null);
		SidescrollControl.Health = 0;
		Host.Frame();
		GameObject late = Spawn(Spawner.Enemy2, 0, 12);
		Host.Frames(2);
		Assert.True(late == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job20_Mine()
	{
		SidescrollControl ship = StartGame();
		GameObject mine = Spawn(Spawner.Enemy3, 2, 4), far = Spawn(Spawner.Enemy3, 4, 12);
		Host.Frames(10);
		Assert.True(mine.transform.position.x < 2 && mine.transform.position.y < 4);
		Assert.Equal(4, far.transform.position.x);
		Color yellow = Color.yellow, red = Color.red;
		foreach (Color tint in new[] { yellow, red })
		{
			Host.Contact(Spawn(ship.BulletSingle, 2, 4), mine);
			Seconds(0.6f);
			// Only green is compared, because it separates the two tints: 0.92 for yellow against
			// 0 for red.
			Assert.Equal(tint.g, mine.renderer.material.GetColor("_TintColor").g, 3);
		}
		int score = SidescrollControl.PlayerScore;
		Host.Contact(Spawn(ship.Rockets.GetComponent<RocketSpawner>().rocket, 2, 4), mine);
		Host.Frame();
		Assert.True(mine == null);
		Assert.Equal(score + 10, SidescrollControl.PlayerScore);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Host.Contact(far, Find("Ship"));
		Host.Frame();
		Assert.True(far == null);
		Assert.Equal(0, SidescrollControl.Health);
		GameObject late = Spawn(Spawner.Enemy3, 0, 12);
		Host.Frames(2);
		Assert.True(late == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Job21_Asteroid()
	{
		SidescrollControl ship = StartGame();
		GameObject prefab = Get<AsteroidSpawner>("LevelSetup").Asteroid;
		GameObject rock = Spawn(prefab, 0, 10);
		Host.Frame();
		Vector3 size = rock.transform.localScale;
		Assert.InRange(size.x, 0.5f, 1);
		Assert.True(size.x == size.y && size.y == size.z);
		int score = SidescrollControl.PlayerScore;
		Host.Contact(Spawn(ship.BulletSingle, 0, 9), rock);
		Host.Frame();
		Assert.True(rock == null);
		Assert.Equal(score + 10, SidescrollControl.PlayerScore);
		Assert.Equal(0, Count("Credit(Clone)"));
		PlayerPrefs.SetInt("MiningLaser", 1);
		GameObject rich = Spawn(prefab, 0, 10);
		Host.Frame();
		Host.Contact(rich, Find("Ship"));
		Host.Frame();
		Assert.True(rich == null);
		// The score was read before the first rock, so +30 means the rock touching the ship with
		// MiningLaser set gave 20, and it must leave 5 to 14 Credit clones.
		Assert.Equal(score + 30, SidescrollControl.PlayerScore);
		Assert.InRange(Count("Credit(Clone)"), 5, 14);
	}
}
