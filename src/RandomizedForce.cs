/*
 * Throws its object in a random direction with a random spin, then destroys it after lifetime
 * seconds.
 */
using UnityEngine;

public class RandomizedForce : MonoBehaviour {

	public int lifetime = 2;
    public float life;
    
    void Start () {
		rigidbody.velocity = new Vector3(Random.Range(-6f, 6f), Random.Range(-6f, 6f), Random.Range(-6f, 6f));
		// The int overload excludes the max, so each torque component is -1 or 0.
		rigidbody.AddTorque(Random.Range(-1, 1), Random.Range(-1, 1), Random.Range(-1, 1));
    }
	
	// Update is called once per frame
	void Update () {
		life += Time.deltaTime;
		
		if (life > lifetime)
		{
			Destroy(gameObject);
		}
	}
}
