// Test helper: a clean engine stand-in with a PlayerPrefs file of the test's own, the scripts'
// statics at their start values, and the example's levels; short ways to find objects and run
// frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected Play()
	{
		Host.Reset(prefs);
		EnemySpawner.Timer = EnemySpawner.GameTimer = 0;
		EnemySpawner.spawnRate = 5;
		EnemySpawner.Difficulty = 1;
		EnemySpawner.Locked = EnemySpawner.Reset = EnemySpawner.Ouya = false;
		SidescrollControl.isPaused = SidescrollControl.canControl = false;
		SidescrollControl.Health = 100;
		SidescrollControl.PlayerScore = 0;
		Pause.Activated = Button.pressed = false;
		Scenes.Register();
	}

	public void Dispose() { File.Delete(prefs); }

	protected static void Load(int level)
	{
		Host.Load(level);
		Host.Frame();
	}

	// The game scene once the 2 s start animation has given control to the player.
	protected static SidescrollControl StartGame()
	{
		Load(1);
		Seconds(2.1f);
		return Control;
	}

	protected static void Seconds(float seconds) { Host.Frames((int)Math.Ceiling(seconds * 60)); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static SidescrollControl Control { get { return Get<SidescrollControl>("Ship"); } }
	protected static void Hit(string a, string b) { Host.Contact(Find(a), Find(b)); }
	protected static int Count(string name) { return Host.Scene().Count(g => g.name == name); }
	protected static bool Drew(string text) { return Host.Drawn.Any(d => d.Contains(text)); }
	protected static GameObject Spawn(Object prefab, float x, float y)
	{
		Object clone = Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		return clone as GameObject ?? ((Component)clone).gameObject;
	}
}
