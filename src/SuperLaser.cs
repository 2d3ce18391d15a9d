/*
 * Emits a Boosh object at Firepoint every 0.1 seconds.
 */
using UnityEngine;

public class SuperLaser : MonoBehaviour {

	public GameObject Boosh;
	public Transform Firepoint;
	public float timer = 0;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer>0.1f)
		{
			// Zeroing the timer drops any overshoot, so at most one Boosh spawns per frame.
			timer = 0;
			Instantiate(Boosh, Firepoint.transform.position, Quaternion.identity);
		}
	}
}
