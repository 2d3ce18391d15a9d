/*
 * When it starts, launches one rocket per object tagged Enemy, 0.2 seconds apart, from its own
 * position.
 */
using UnityEngine;
using System.Collections;

public class RocketSpawner : MonoBehaviour {

	public GameObject rocket;
	public GameObject[] enemies;
	public bool hasSpawned = false;
	
	void Start ()
	{
		// The list is taken once here, so enemies that appear later get no rocket.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if(hasSpawned == false)
		{
			StartCoroutine(Spawn());
			hasSpawned = true;
		}
	}
	
	//spawn one rocket for each enemy, 0.2 s apart
	public IEnumerator Spawn ()
	{
		for(int i = 0; i < enemies.Length; i++)
		{
			Instantiate(rocket, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
		}
		
		// The spawner removes itself only when there were no enemies.
		if(enemies.Length == 0)
			Destroy(gameObject);
	}
}
