/*
 * Drops one random power-up every spawnRate seconds, with a small chance of a health pickup
 * alongside it. Timer counts only after a spawn, and it re-arms canSpawn once it passes spawnRate.
 */
using UnityEngine;

public class PowerUpSpawner : MonoBehaviour {

	public float Timer;
	public Transform PowerUpRapid;	
	public Transform PowerUpTriple;
    public Transform PowerUpBomblet;
    public Transform HealthPickup;
	public bool canSpawn = true;
	public int spawnRate = 10;
	public int ItemCode;
    public int HealthCode;

	
	void Update () {
		if(canSpawn)
		{
			// Int ranges exclude the max: ItemCode is 1 to 3, so one power-up always spawns, and
			// HealthCode is 1 to 24, so health appears 1 time in 24.
			ItemCode = Random.Range(1, 4);
            HealthCode = Random.Range(1, 25);

			if(ItemCode == 1)
			{
				Instantiate(PowerUpRapid, new Vector3(Random.Range(-5f, 5f), 20, 0), Quaternion.identity);
				canSpawn = false;
			}
		
			if(ItemCode == 2)
			{
				Instantiate(PowerUpTriple, new Vector3(Random.Range(-5f, 5f), 20, 0), Quaternion.identity);
				canSpawn = false;
			}
            if(ItemCode == 3)
			{
				Instantiate(PowerUpBomblet, new Vector3(Random.Range(-5f, 5f), 20, 0), Quaternion.identity);
				canSpawn = false;
			}
            if(HealthCode == 10)
			{
				Instantiate(HealthPickup, new Vector3(Random.Range(-5f, 5f), 20, 0), Quaternion.identity);
				canSpawn = false;
			}
		}
		if (canSpawn == false)
			Timer += Time.deltaTime;
		
		if (Timer > spawnRate)
		{
			Timer = 0;
			canSpawn = true;
		}
	}
}
