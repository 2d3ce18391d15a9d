/*
 * Runs a turret that faces the player, fires at it on a timer and is destroyed by bullets. Update
 * aims first, then counts Delay down before FireRate timing starts. It fires through Shoot only
 * below y 14 and keeps x within -5 to 5. On death or EnemySpawner.Reset, it adds Value to the
 * score and leaves an explosion and scrap.
 */
using UnityEngine;

public class Turret : MonoBehaviour {

	public Transform Firepoint;
	public Transform EnemyBullet;
	
	//Statistics
	public int Health = 3;
	public int Deletelocation = -1;
	public Transform Explosion;
	public Transform Scrap;
	public bool exploded = false;
	public float Value = 1.0f;
	
	//shooting ability
	public float Timer = 0;
	public float FireRate = 4.0f;
	public bool canShoot = false;
	public GameObject target;
	public float Delay = 0;
	
	void Update () {
		// The player is looked up every frame, and the turret turns to face it before any
		// shooting. While there is none, as at game over, it neither turns nor shoots.
		target = GameObject.FindWithTag("Player");
		if(target){
		Vector3 targetDir = target.transform.TransformDirection(Vector3.forward);
		Vector3 targetPos = target.transform.position - transform.position;
		// The turret's forward points at the player, using the player's own forward direction as
		// up.
		transform.rotation = Quaternion.LookRotation(targetPos, targetDir);
		}
		
		// Timer only advances once Delay has gone below zero; with Delay at 0, that is after the
		// first frame.
		if(Delay >= 0)
			Delay -= Time.deltaTime;
		
		else if(Delay < 0)
			Timer += Time.deltaTime;
			
		if(Timer > FireRate)
		{
			// Above y 14 Timer keeps growing, so the turret fires on the first frame it drops
			// below that height.
			if(transform.position.y < 14 && target)
			{
				Timer = 0;
				Shoot();
			}
		}
		 
		if(transform.position.x < -5)
        {
        	var x1 = -5;
        	var pos_x1 = transform.position;
        	pos_x1.x = x1;
        	transform.position = pos_x1;
        }
		if(transform.position.x > 5)
        {
        	var x = 5;
        	var pos_x = transform.position;
        	pos_x.x = x;
        	transform.position = pos_x;
        }
		if(Health > 0)
			transform.rigidbody.freezeRotation = true;
			
		// Below Deletelocation, the turret is removed without score or explosion.
		if(Deletelocation > transform.position.y)
			Destroy(gameObject);
			
		if(Health <= 0 || EnemySpawner.Reset){
            // The sum is truncated: a score of 10 with Value 1.5 gives 11.
            SidescrollControl.PlayerScore = (int)(SidescrollControl.PlayerScore + Value);
            Destroy(gameObject);
            if(!exploded){
                exploded=true;
                Instantiate(Explosion, transform.position, Quaternion.identity);
                Instantiate(Scrap, transform.position, Quaternion.identity);
            }
        }
	}
	
	public void Shoot()
	{
		var Bullet = (Transform)Instantiate(EnemyBullet, Firepoint.position, Quaternion.identity);
		// This needs target to be set; Update only calls Shoot when it is.
		Bullet.transform.LookAt(target.transform);
		canShoot = false;
		audio.Play();
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "Bullet"){
      		Health --;
      	}
	}
	
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "Bullet"){
      		Health --;
      	}
	}
}
