/*
 * Spawns bosses in turn on a countdown. When timer passes countdownTime, Update broadcasts
 * ShutDown to its parent and all of that object's children, which also pauses this system's own
 * timer. It then spawns the next boss and starts the same red alert that AsteroidSpawner draws.
 * StartUp advances nextBoss and lets the countdown resume.
 */
using UnityEngine;

public class BossSystem : MonoBehaviour {

	public float timer = 0;
	public float countdownTime = 0;
	public bool Locked = false;
	public GameObject[] Bosses;
	
	public bool canSpawn = true;
	
	public float flicker = 0;
	public bool flickerUp = true;
	public float flickerTime = 0;
	public GUISkin Skin;
	public Texture Alert;
	
	public GameObject LevelSetup;
	public int nextBoss;
	public bool shutDown = false;
	
	void Start()
	{
		flickerTime = 6;
		// This needs a parent, because the ShutDown broadcast at spawn time goes to that parent.
		LevelSetup = transform.parent.gameObject;
	}
	
	void Update () {
	
		if(!Locked && !shutDown)
		{
			timer += Time.deltaTime;
			flickerTime += Time.deltaTime;
		}
		
		if(timer > countdownTime)
			canSpawn = true;
		
		//instantiate the boss
		if(canSpawn)
		{
			canSpawn = false;
			LevelSetup.BroadcastMessage("ShutDown");
			// The modulo cycles through the list: with 3 bosses, nextBoss 4 picks index 1. Bosses
			// needs at least one entry.
			Instantiate(Bosses[nextBoss % Bosses.Length], new Vector3(0, 20, 0), transform.rotation);
			timer = 0;
			// Restarting flickerTime shows the alert; it stays while the system is shut down.
			flickerTime = 0;
		}
	}
	
	void OnGUI ()
	{
		GUI.skin = Skin;

		if(flickerTime <= 5)
		{
			GUI.color = Color.red;
			
			var guiColor = GUI.color;
			guiColor.a = flicker;
			GUI.color = guiColor;
			GUI.DrawTexture(new Rect(Screen.width/6, 50, Screen.width/1.5f, Screen.height/15), Alert);
			
			if(flicker > 0.7f)
				flickerUp = false;
			if(flicker < 0)
				flickerUp = true;
				
			if(flickerUp == true) {
				flicker += 0.5f*Time.deltaTime;
			} else {
				flicker -= 0.5f*Time.deltaTime;
			}
			if(flickerTime > 4){
				flicker -= 1*Time.deltaTime;
			}
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), " ");
		}
	}
	
	void StartUp ()
	{
		nextBoss++;
		shutDown = false;
	}
	
	void ShutDown ()
	{
		shutDown = true;
	}
}
