/*
 * Spawns enemies on a shrinking interval, with a difficulty that grows with play time. Most of the
 * timing state is static, so every instance shares it; Mine and Turret also read Reset. Each tick
 * chooses a SpawnCode up to Difficulty, and the spawn itself then waits for shutDown to be
 * cleared.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	/// <summary>
	/// This is only ever set to true, from compileForOUYA; Pickup reads it in its Start.
	/// </summary>
	public static bool Ouya = false;
	public bool compileForOUYA = false;
	public Transform Enemy1;
	public Transform Enemy2;
	public Transform Enemy3;
	public Transform Enemy4;
	public bool canSpawn = true;
	public int SpawnCode = 1;
	
	//Spawn Rates:
	public static float Timer = Time.deltaTime;
	public static float GameTimer = Time.deltaTime;
	public static float spawnRate = 5f;
	public static int Difficulty = 1;
	public static bool Locked;
	public int height = 20;
	
	//restart the game.
	public static bool Reset = false;
	
	//set to true when the boss spawns
	public bool shutDown = false;
	
	void Start()
	{
		if(compileForOUYA)
			Ouya = true;
	}
	
	void Update () {
		if(!Locked)
		{
			GameTimer += Time.deltaTime;
			Timer += Time.deltaTime;
		}
		
		//spawn every x seconds. rate decreases as time goes on.
		if(Timer > spawnRate && !Locked)
		{
			Timer = 0;
			// The interval drops by 0.01 per spawn down to about 0.5, so from 5 it takes about 450
			// spawns to reach the floor.
			if(spawnRate > 0.5f)
				spawnRate -= 0.01f;
			// Random.Range on ints excludes the max, so SpawnCode runs from 1 to Difficulty.
			SpawnCode = Random.Range(1, Difficulty+1);
			canSpawn = true;
		}
		
		// Reset is not cleared here, so while it stays set these three values are zeroed every
		// frame; spawnRate keeps its value.
		if(Reset == true){
			Difficulty = 1;
			GameTimer = 0;
			Timer = 0;
		}
		
		//spawn an enemy. and canSpawn = false;
		if(canSpawn == true && shutDown == false)
		{
			if(SpawnCode == 1)
			{
				Instantiate(Enemy1, new Vector3(Random.Range(-5, 5), height, 0), transform.rotation);
				canSpawn = false;
			
			}
		
			if(SpawnCode == 2)
			{
				Instantiate(Enemy2, new Vector3(Random.Range(-5, 5), height, 0), transform.rotation);
				canSpawn = false;
			}
		
			if(SpawnCode == 3)
			{
				Instantiate(Enemy3, new Vector3(Random.Range(-5, 5), height, 0), transform.rotation);
				canSpawn = false;
			}
			
			if(SpawnCode == 4)
			{
				Instantiate(Enemy4, new Vector3(Random.Range(-5, 5), height, 0), transform.rotation);
				canSpawn = false;
			}
		}
		
		// The thresholds are seconds of GameTimer: past 15, 30 and 40 s the level rises. The
		// checks run in order, so a GameTimer already past 40 climbs from 1 to 4 in a single
		// frame.
		if(Difficulty == 1 && GameTimer > 15)
			Difficulty = 2;
			
		if(Difficulty == 2 && GameTimer > 30)
			Difficulty = 3;
			
		if(Difficulty == 3 && GameTimer > 40)
			Difficulty = 4;
	}
	
	void ShutDown ()
	{
		shutDown = true;
	}
	
	void StartUp ()
	{
		shutDown = false;
	}
}
