/*
 * Once canSpawn is set, spawns one object at a time at random intervals of 5 to 119 seconds.
 * ShutDown and StartUp messages pause and resume it.
 */
using UnityEngine;

public class SingleSpawner : MonoBehaviour {

	public float timer = 0;
	public float spawnRate = 0;
	public GameObject @object;
	public bool canSpawn = false;
	
	public bool shutDown = false;
	
	void Start () {
	
	}
	
	void Update () {
		// The timer keeps running while shut down, so an overdue spawn happens on the first frame
		// after StartUp.
		timer += Time.deltaTime;

		if(canSpawn == true && shutDown == false)
		{
			if(timer > spawnRate)
			{
				Instantiate(@object, new Vector3(Random.Range(-5, 5), Random.Range(20, 40), 0), Quaternion.identity);
				timer = 0;
				spawnRate = Random.Range(5, 120);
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
}
