using UnityEngine;

public class Shatter : MonoBehaviour {
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Sent every frame; RequireReceiver logs an error if no component handles "Shatter".
        transform.SendMessage("Shatter", transform.position, SendMessageOptions.RequireReceiver );
	}
}
