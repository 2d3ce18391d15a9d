/*
 * Spawns nebulae one at a time at random positions, waiting a freshly drawn 2 to 30 seconds after
 * each. Timer only counts while waiting.
 */
using UnityEngine;

public class Nebulafield : MonoBehaviour {
	
	public float Timer;
	public Transform Nebula;
	public bool canSpawn = true;
	public float spawnRate = 1;
	public int height = 20;
	
	void Update () {
		if(canSpawn){
			spawnRate = Random.Range(2f, 30f);
			Instantiate(Nebula, new Vector3(Random.Range(-7f, 7f), height, Random.Range(-2f, 2f)), Quaternion.identity);
			canSpawn = false;
		}
		
		if (!canSpawn)
			Timer += Time.deltaTime;
			
		// spawnRate is redrawn at each spawn, so this decrement only shortens the current wait
		// slightly.
		spawnRate = spawnRate - 0.000001f;
		
		if (Timer > spawnRate)
		{
			Timer = 0;
			canSpawn = true;
		}
	}
}
