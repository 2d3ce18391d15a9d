/*
 * Asteroid behaviour for the side-scroller. Start finds the Player-tagged object, gives the rock a
 * random uniform scale and, if the MiningLaser preference is 1, marks it to drop credits. Bullet
 * hits cost one health and touching the player sets health to zero, through either collisions or
 * trigger entries. Once health reaches zero, or EnemySpawner.Reset is set, Update adds Value to
 * the score and spawns any credits. It then spawns an explosion and destroys the object. Score is
 * added twice when credits drop.
 */
using System;
using UnityEngine;

[Serializable]
public class Asteroid : MonoBehaviour
{
	public GameObject Player;

	public int Health;

	public int Value;

	public bool exploded;

	public GameObject Explosion;

	public float size;

	public bool dropCredits;

	public int creditsToSpawn;

	public GameObject Credit;

	public int hasLaser;

	public Asteroid()
	{
		// Defaults of one hit to kill and ten points; serialized inspector values replace these
		// when set.
		this.Health = 1;
		this.Value = 10;
	}

	public virtual void Start()
	{
		this.Player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
		// The float overload includes both ends, so size lies in 0.5–1. All three axes get this
		// same value below, replacing the prefab's scale.
		this.size = UnityEngine.Random.Range(0.5f, 1);
		float num = this.size;
		Vector3 localScale = ((Component)this).transform.localScale;
		float x;
		localScale.x = x = num;
		Vector3 localScale2;
		((Component)this).transform.localScale = localScale2 = localScale;
		float num2 = this.size;
		Vector3 localScale3 = ((Component)this).transform.localScale;
		float y;
		localScale3.y = y = num2;
		Vector3 localScale4;
		((Component)this).transform.localScale = localScale4 = localScale3;
		float num3 = this.size;
		Vector3 localScale5 = ((Component)this).transform.localScale;
		float z;
		localScale5.z = z = num3;
		Vector3 localScale6;
		((Component)this).transform.localScale = localScale6 = localScale5;
		this.hasLaser = UnityEngine.PlayerPrefs.GetInt("MiningLaser");
		if (this.hasLaser == 1)
		{
			this.dropCredits = true;
		}
		// The int overload excludes the maximum, so this gives 5 to 14 credits.
		this.creditsToSpawn = UnityEngine.Random.RandomRange(5, 15);
	}

	public virtual void Update()
	{
		// A spawner reset takes the same path as a kill, so every asteroid on screen pays out its
		// score and explodes.
		if (this.Health <= 0 || EnemySpawner.Reset)
		{
			SidescrollControl.PlayerScore += this.Value;
			if (this.dropCredits)
			{
				SidescrollControl.PlayerScore += this.Value;
				int num = 0;
				
				for (; num < this.creditsToSpawn; num++)
				{
					// Each credit lands within half a unit of the centre on x and y, keeping the
					// asteroid's z.
					UnityEngine.Object.Instantiate(this.Credit, (((Component)this).transform.position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), 0)), Quaternion.identity);
				}
				// After the loop num equals creditsToSpawn whenever that is at least zero, so this
				// branch runs on the same frame as the spawning.
				if (num == this.creditsToSpawn || this.creditsToSpawn < 1)
				{
					this.dropCredits = false;
					if (!this.exploded)
					{
						// Destroy takes effect at the end of the frame, so the flag stops a second
						// explosion if Update runs again before then.
						this.exploded = true;
						UnityEngine.Object.Instantiate(this.Explosion, ((Component)this).transform.position, Quaternion.identity);
						UnityEngine.Object.Destroy(((Component)this).gameObject);
					}
				}
			}
			else if (!this.exploded)
			{
				this.exploded = true;
				UnityEngine.Object.Instantiate(this.Explosion, ((Component)this).transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(((Component)this).gameObject);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Bullet")
		{
			this.Health--;
		}
		if (collision.gameObject.tag == "Player")
		{
			this.Health = 0;
		}
	}

	// OnTriggerEnter is called when the Collider other enters the trigger.
	public virtual void OnTriggerEnter(Collider collision)
	{
		if (((Component)collision).gameObject.tag == "Bullet")
		{
			this.Health--;
		}
		if (((Component)collision).gameObject.tag == "Player")
		{
			this.Health = 0;
		}
	}
}
