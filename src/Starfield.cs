/*
 * Spawns stars one at a time at random positions, every spawnRate seconds.
 */
using UnityEngine;

public class Starfield : MonoBehaviour {
	
	public float Timer;
	public Transform Star;
	public bool canSpawn = true;
	public float spawnRate = 1;
	public int height = 20;
	
	void Update () {
		if(canSpawn){
			Instantiate(Star, new Vector3(Random.Range(-7f, 7f), height, Random.Range(-2f, 2f)), Quaternion.identity);
			canSpawn = false;
		}
		
		if (!canSpawn)
			Timer += Time.deltaTime;
			
		// spawnRate is never redrawn, so the gap shrinks steadily: at 60 frames a second, 1000 s
		// cuts it by 0.06 s.
		spawnRate = spawnRate - 0.000001f;
		
		if (Timer > spawnRate)
		{
			Timer = 0;
			canSpawn = true;
		}
	}
}
