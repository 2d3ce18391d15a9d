/*
 * Moves a pickup down the screen, spinning it, and removes it when the player touches it. Falling
 * and spinning stop while SidescrollControl.isPaused is set. Unity runs the trigger and collision
 * handlers as coroutines, so the pickup's sound can finish before the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Pickup : MonoBehaviour {
    public bool Ouya;
    
    void Start()
    {
        if(EnemySpawner.Ouya){
            Ouya = true;
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if(!SidescrollControl.isPaused){
            var pos = transform.position;
            // It moves 0.1 units per frame, not per second, so the fall speed follows the frame
            // rate.
            pos.y = transform.position.y - .1f;
            transform.position = pos;
        
            // In Ouya mode the model is shrunk and spun about z; otherwise it spins about y, 10
            // degrees per frame in both cases.
            if(Ouya){
                var scale = transform.localScale;
                scale.x = .7f;
                scale.y = .7f;
                scale.z = .07f;
                transform.localScale = scale;
                var rot = transform.rotation;
                var angles = rot.eulerAngles;
                angles.z = angles.z - 10;
                rot.eulerAngles = angles;
                transform.rotation = rot;
            }
            else{
                var rot = transform.rotation;
                var angles = rot.eulerAngles;
                angles.y = angles.y + 10;
                rot.eulerAngles = angles;
                transform.rotation = rot;
            }
        
            // Below y -25, the pickup is removed even if it was never taken.
            if(transform.position.y < -25)
    			Destroy(gameObject);
        }
        
	}
    
    IEnumerator OnTriggerEnter (Collider collision) {
        if(collision.gameObject.tag == "Player"){
            audio.Play();

            // Hiding the pickup and disabling its collider at once prevents a second pickup during
            // the 1 s wait for the sound.
            transform.renderer.enabled = false;
            transform.collider.enabled = false;
            yield return new WaitForSeconds(1);
            Destroy(gameObject);
        }
    }
    
    // A solid pickup, such as the health pickup, is taken by a collision in the same steps.
    IEnumerator OnCollisionEnter (Collision collision) {
        // Returning the enumerator lets Unity run it as a coroutine.
        return OnTriggerEnter(collision.collider);
    }
}
