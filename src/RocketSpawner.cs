using UnityEngine;

public class RocketSpawner : MonoBehaviour {

	public GameObject rocket;
	public GameObject[] enemies;
	public bool hasSpawned = false;
	
	void Start ()
	{
		// Enemies are counted once in Start, so enemies spawned later get no rocket.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if(hasSpawned == false)
		{
			Spawn();
			hasSpawned = true;
		}
	}
	
	//spawn one rocket for each enemy
	public void Spawn ()
	{
		for(int i = 0; i < enemies.Length; i++)
		{
			Instantiate(rocket, transform.position, Quaternion.identity);
			new WaitForSeconds(0.2f);
		}
		
		// With no enemies the spawner removes itself straight away.
		if(enemies.Length == 0)
			Destroy(gameObject);
	}
}
