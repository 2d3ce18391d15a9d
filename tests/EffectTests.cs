/*
 * Plays the game through the Play base and Host to check player shots, homing rockets and effect
 * prefabs: each test starts a game or loads a level, spawns clones, steps frames or seconds, fakes
 * contacts, keys and clicks, then asserts on what is left in the scene and on what the GUI drew.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	static Transform Fighter { get { return Get<EnemySpawner>("LevelSetup").Enemy1; } }

	[Fact]
	public void Job22_PlayerShots()
	{
		SidescrollControl ship = StartGame();
		GameObject shot = Spawn(ship.BulletSingle, 0, 0);
		Host.Frame();
		Assert.Equal(8, shot.rigidbody.velocity.y);
		Seconds(8.1f);
		// A destroyed clone still exists as a reference but compares equal to null, so == null is
		// used rather than Assert.Null.
		Assert.True(shot == null);
		GameObject fighter = Spawn(Fighter, 0, 6);
		shot = Spawn(ship.BulletSingle, 0, 5);
		Host.Contact(shot, fighter);
		Host.Frame();
		Assert.True(shot == null && fighter == null);
		Assert.Equal(1, Count("HitEffect(Clone)"));
		GameObject rock = Spawn(Get<AsteroidSpawner>("LevelSetup").Asteroid, 0, 6);
		GameObject piercing = Spawn(ship.BulletRapidLV3, 0, 5);
		Host.Contact(piercing, rock);
		Host.Frame();
		Assert.NotNull(piercing);
		// The count goes from 1 to 3 HitEffect clones: the piercing hit on the rock is expected to
		// add two while the shot survives.
		Assert.Equal(3, Count("HitEffect(Clone)"));
		GameObject bomb = Spawn(ship.BulletBomblets, 0, 5);
		Host.Contact(bomb, Spawn(Fighter, 0, 6));
		Host.Frame();
		GameObject wave = Find("Bomblets(Clone)");
		Assert.True(bomb == null);
		Assert.Equal(1.2f, wave.transform.localScale.x, 3);
		Host.Contact(wave, Spawn(Fighter, 3, 7));
		// Vector3 equality is the stub's tolerant one, true when the squared distance is under
		// 1e-10.
		Assert.Equal(new Vector3(3, 7, 0), Host.Scene().Last(g => g.name == "HitEffect(Clone)").transform.position);
		Host.Frames(15);
		Assert.True(wave == null);
		ship.deathRayTimer = 1;
		Seconds(0.55f);
		Assert.InRange(Count("Boosh(Clone)"), 4, 5);
	}

	[Fact]
	public void Job23_HomingRockets()
	{
		SidescrollControl ship = StartGame();
		Spawn(Fighter, -4, 9);
		GameObject near = Spawn(Fighter, 1, 5);
		int enemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		Spawn(ship.Rockets, 0, 2);
		Seconds(0.45f);
		GameObject[] rockets = Host.Scene().Where(g => g.name == "Rocket(Clone)").ToArray();
		Assert.Equal(enemies, rockets.Length);
		Assert.All(rockets, r => Assert.Same(near, r.GetComponent<LockOnMissile>().target));
		Seconds(0.3f);
		// Quaternion has no == here, so this is exact field equality: the rockets must not have
		// turned by 0.75 s, yet must have turned by 0.95 s.
		Assert.Equal(Quaternion.identity, rockets[0].transform.rotation);
		Assert.True(Drew("Lock"));
		Seconds(0.2f);
		Assert.NotEqual(Quaternion.identity, rockets[0].transform.rotation);
		Seconds(4.5f);
		Assert.True(rockets.All(r => r == null));
		Assert.Equal(enemies, Count("Explosion(Clone)"));
	}

	[Fact]
	public void Job24_Effects()
	{
		Load(1);
		Seconds(1.9f);
		Assert.Equal(1, Find("Sky").renderer.material.color.a);
		Assert.True(Find("Runway").renderer.material.color.a < 1);
		Seconds(0.3f);
		float alpha = Find("Sky").renderer.material.color.a;
		Host.Frame();
		// The sky alpha drops by 0.005 in one frame; precision 4 compares to four decimals.
		Assert.Equal(alpha - 0.005f, Find("Sky").renderer.material.color.a, 4);
		SidescrollControl ship = Control;
		GameObject blast = Spawn(ship.Explosion, 0, 5), debris = Spawn(ship.Scrap, 0, 5);
		Host.Frames(10);
		Assert.Equal(100, blast.light.range);
		Assert.NotEqual(Vector3.zero, debris.rigidbody.velocity);
		Seconds(1);
		Assert.Equal(600, blast.light.range);
		Seconds(1.1f);
		Assert.True(blast == null && debris == null);
		Assert.InRange(Count("Star(Clone)"), 4, 6);
		Assert.Equal(1, Count("Nebula(Clone)"));
		Host.Key("d");
		Seconds(2);
		Assert.True(Camera.main.transform.position.x > 3);
		SidescrollControl.Health = 0;
		Host.Frames(2);
		Host.Click(400, 190);
		Host.Key("d");
		Host.Key("a");
		Seconds(4);
		Assert.True(Camera.main.transform.position.x < -3);
		ShatterTool shatter = Get<ShatterTool>("Wreck");
		Assert.Equal(new Vector3(2, 8, 0), shatter.point);
		Assert.True(shatter.asked > 300);
		Assert.Empty(Host.Errors);
	}
}
