/*
 * Expanding blast effect. Start sets the x and y scale to startSize. Each frame Update grows both
 * by 0.2 until x reaches 4, then destroys the object. Any Enemy-tagged collider entering its
 * trigger gets a hitEffect spawned at its position.
 */
using System;
using UnityEngine;

[Serializable]
public class BlastWave : MonoBehaviour
{
	public float startSize;

	public GameObject hitEffect;

	public BlastWave()
	{
	}

	public virtual void Start()
	{
		float num = this.startSize;
		Vector3 localScale = ((Component)this).transform.localScale;
		float x;
		localScale.x = x = num;
		Vector3 localScale2;
		((Component)this).transform.localScale = localScale2 = localScale;
		float num2 = this.startSize;
		Vector3 localScale3 = ((Component)this).transform.localScale;
		float y;
		localScale3.y = y = num2;
		Vector3 localScale4;
		((Component)this).transform.localScale = localScale4 = localScale3;
	}

	public virtual void Update()
	{
		// Growth is per frame, not per second, so the lifetime depends on frame rate. With
		// startSize 1, it takes about fifteen frames to pass from 1 to 4.
		if (!(((Component)this).transform.localScale.x >= 4))
		{
			float num = ((Component)this).transform.localScale.x + 0.2f;
			Vector3 localScale = ((Component)this).transform.localScale;
			float x;
			localScale.x = x = num;
			Vector3 localScale2;
			((Component)this).transform.localScale = localScale2 = localScale;
			float num2 = ((Component)this).transform.localScale.y + 0.2f;
			Vector3 localScale3 = ((Component)this).transform.localScale;
			float y;
			localScale3.y = y = num2;
			Vector3 localScale4;
			((Component)this).transform.localScale = localScale4 = localScale3;
		}
		else
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}

	// OnTriggerEnter is called when the Collider other enters the trigger.
	public virtual void OnTriggerEnter(Collider collision)
	{
		// Only the visual effect is spawned here; nothing in this method changes the enemy.
		if (((Component)((Component)collision).transform).tag == "Enemy")
		{
			UnityEngine.Object.Instantiate(this.hitEffect, ((Component)collision).transform.position, Quaternion.identity);
		}
	}
}
