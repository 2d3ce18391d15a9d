/*
 * Schedules asteroid fields and shows a pulsing red alert before each one. Update picks a field
 * size and a wait, starts the alert by zeroing flickerTime, then about a second later spawns the
 * whole field in one frame and goes back to waiting. OnGUI reads flickerTime to decide whether to
 * draw the alert. ShutDown and StartUp pause and resume spawning when they arrive as messages.
 */
using UnityEngine;

public class AsteroidSpawner : MonoBehaviour {

	public float timer = 0;
	public float spawnRate = 0;
	public float spawnRate2 = 1;
	public GameObject Asteroid;
    //length of asteroid field... it can get real crazy
	public int fieldLength = 10;
	public bool calculate = true;
	public bool canSpawn = false;
	
	public float flicker = 0;
	public bool flickerUp = true;
	public float flickerTime = 0;
	public GUISkin Skin;
	public Texture Alert;
	
	public bool shutDown = false;
	
	void Start()
	{
		flickerTime = 6;
	}
	
	void Update () {
		timer += Time.deltaTime;
		flickerTime += Time.deltaTime;
		
		if(timer > spawnRate && calculate == true)
		{
			// Random.Range on ints excludes the max, so a field has 10 to 39 asteroids and the
			// next wait is 60 to 299 seconds.
			fieldLength = Random.Range(10, 40);
			spawnRate = Random.Range(60, 300);
			canSpawn = true;
			timer = 0;
			calculate = false;
			
			flickerTime = 0;
		}
		
		//spawn as many asteroids as needed.
		if(canSpawn == true && shutDown == false)
		{
			if(timer > spawnRate2)
			{
				int i = 0;
				for(i = 0; i < fieldLength; i++)
				{
					Instantiate(Asteroid, new Vector3(Random.Range(-5f, 5f), Random.Range(20, 40), 0), transform.rotation);
					timer = 0;
				}
				
				if(i == fieldLength)
				{
					canSpawn = false;
					calculate = true;
				}
			}
		}
	}
	
	void ShutDown ()
	{
		shutDown = true;
	}
	
	void StartUp ()
	{
		shutDown = false;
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
			// The alert is centred horizontally: on a 1200-pixel-wide screen, x is 200 and the
			// width is 800.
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
			// In the last second of the five-second alert, this extra fade pulls the alpha down
			// faster.
			if(flickerTime > 4){
				flicker -= 1*Time.deltaTime;
			}
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), " ");
		}
	}
}
