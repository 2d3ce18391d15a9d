/*
 * In-game HUD and game-over screen. Awake plays the camera's intro, which locks player control for
 * two seconds, and loads the stored high score. OnGUI draws the score and health bar. While
 * Activated is set, it locks the spawner and shows the final and high scores, saving a new best.
 * It also broadcasts Activate to the ad object and offers REPLAY and QUIT. Both buttons reset the
 * static state in EnemySpawner and SidescrollControl, which outlives a level load. Replay also
 * spawns a new player and restarts the intro.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	[NonSerialized]
	public static bool Activated;

	public Transform Player;

	public Texture HealthBar;

	public Texture HealthBarBackground;

	public GUISkin GameGUISkin;

	public GameObject mainCam;

	public GameObject AdAPI;

	public bool useAdd;

	public int highScore;

	/// <summary>
	/// Control is re-enabled after two seconds of scaled game time, so a zero time scale would keep
	/// it locked.
	/// </summary>
	public virtual IEnumerator PlayAnimation()
	{
		this.mainCam.animation.Play("GameStart");
		SidescrollControl.canControl = false;
		yield return new WaitForSeconds(2);
		SidescrollControl.canControl = true;
	}

	public virtual void Awake()
	{
		// When EnemySpawner.Ouya is set, the object's z rotation becomes 90 degrees; Update
		// reapplies this every frame together with a fixed position.
		if (EnemySpawner.Ouya)
		{
			int num = 90;
			Transform transform = ((Component)this).transform;
			Quaternion rotation = transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			float z;
			eulerAngles.z = z = num;
			Vector3 vector;
			rotation.eulerAngles = vector = eulerAngles;
			Quaternion quaternion2;
			((Component)this).transform.rotation = quaternion2 = rotation;
		}
		this.StartCoroutine(this.PlayAnimation());
		this.highScore = UnityEngine.PlayerPrefs.GetInt("HighScore");
	}

	public virtual void Update()
	{
		// The ad object is switched on for screens at least 800 pixels tall and is never switched
		// off here.
		if (UnityEngine.Screen.height >= 800)
		{
			this.AdAPI.active = true;
		}
		if (EnemySpawner.Ouya)
		{
			int num = -10;
			Transform transform = ((Component)this).transform;
			Vector3 position = transform.position;
			float z;
			position.z = z = num;
			Vector3 position2;
			((Component)this).transform.position = position2 = position;
			int num2 = 8;
			Transform transform2 = ((Component)this).transform;
			Vector3 position3 = transform2.position;
			float y;
			position3.y = y = num2;
			Vector3 position4;
			((Component)this).transform.position = position4 = position3;
			int num3 = 90;
			Transform transform3 = ((Component)this).transform;
			Quaternion rotation = transform3.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			float z2;
			eulerAngles.z = z2 = num3;
			Vector3 vector;
			rotation.eulerAngles = vector = eulerAngles;
			Quaternion quaternion2;
			((Component)this).transform.rotation = quaternion2 = rotation;
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin = this.GameGUISkin;
		UnityEngine.GUI.Label(new Rect(10, 22, 100, 50), Boo.Lang.Runtime.RuntimeServices.op_Addition("Score:", (object)SidescrollControl.PlayerScore));
		UnityEngine.GUI.DrawTexture(new Rect(0, 15, 120, 20), this.HealthBarBackground, ScaleMode.StretchToFill, true, (float)10);
		// The bar width in pixels equals the health value. Health 100 gives a bar from x 10 to 110
		// inside the 120-wide background.
		UnityEngine.GUI.DrawTexture(new Rect(10, 20, (float)SidescrollControl.Health, 10), this.HealthBar, ScaleMode.StretchToFill, true, (float)10);
		if (Pause.Activated)
		{
			EnemySpawner.Locked = true;
			UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 - 70, 200, 50), "GAME OVER");
			UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 - 45, 200, 50), Boo.Lang.Runtime.RuntimeServices.op_Addition("Final Score:", (object)SidescrollControl.PlayerScore));
			// The >= counts a tie as a new best. Once highScore is updated, this stays true, so
			// the preference is rewritten on every OnGUI pass while the screen shows.
			if (SidescrollControl.PlayerScore >= this.highScore)
			{
				this.highScore = SidescrollControl.PlayerScore;
				UnityEngine.PlayerPrefs.SetInt("HighScore", SidescrollControl.PlayerScore);
				UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 - 20, 200, 50), Boo.Lang.Runtime.RuntimeServices.op_Addition("NEW High Score:", (object)SidescrollControl.PlayerScore));
			}
			else
			{
				UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 - 20, 200, 50), Boo.Lang.Runtime.RuntimeServices.op_Addition("High Score:", (object)this.highScore));
			}
			if (this.useAdd)
			{
				// This broadcast repeats on every OnGUI pass while the game-over screen is up.
				this.AdAPI.BroadcastMessage("Activate");
			}
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 + 50 - 25, 200, 50), "REPLAY?"))
			{
				Pause.Activated = false;
				this.AdAPI.BroadcastMessage("Deactivate");
				EnemySpawner.Reset = false;
				// The new player is created at the origin before the spawner and score statics are
				// reset and the intro replays.
				UnityEngine.Object.Instantiate(this.Player, new Vector3(0, 0, 0), Quaternion.identity);
				EnemySpawner.spawnRate = 5;
				EnemySpawner.Difficulty = 1;
				EnemySpawner.Timer = 0;
				EnemySpawner.GameTimer = 0;
				SidescrollControl.PlayerScore = 0;
				SidescrollControl.Health = 100;
				EnemySpawner.Locked = false;
				this.StartCoroutine(this.PlayAnimation());
			}
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width - 90, 10, 80, 40), "QUIT"))
			{
				// Quit restores the same statics as replay, which outlive the level load, but makes
				// no player, since the menu is loaded.
				Pause.Activated = false;
				EnemySpawner.Reset = false;
				EnemySpawner.spawnRate = 5;
				EnemySpawner.Difficulty = 1;
				EnemySpawner.Timer = 0;
				EnemySpawner.GameTimer = 0;
				SidescrollControl.PlayerScore = 0;
				SidescrollControl.Health = 100;
				EnemySpawner.Locked = false;
				UnityEngine.Application.LoadLevel(0);
			}
		}
	}
}
