using UnityEngine;

public class Star : MonoBehaviour {

	public float lifetime = 5.0f;
    public float life = 0.0f;
	// Update is called once per frame
	void Update () {
		life += Time.deltaTime;
		
		// The star is removed once it has lived longer than lifetime seconds: 5 by default.
		if (life > lifetime)
		{
			Destroy(gameObject);
		}
	}
}
