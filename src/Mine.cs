/*
 * Drives a mine that drifts toward the player, changes tint as it is damaged and explodes at zero
 * health. Update homes on the Player found in Start and shifts the field's tint over half a second
 * after each hit. On death or EnemySpawner.Reset, Update adds Value to the score and spawns an
 * explosion. The collision and trigger handlers only lower Health and mark the tint fade to
 * restart.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

 	public GameObject Player;
	public float Speed = 0.1f;
	public int Health = 1;
	public int Value = 10;
	public bool exploded = false;
	public GameObject Explosion;
	public GameObject hitParticle;
	public float Distance = 1.0f;
	public Renderer field;
	public Color Color1;
	public float Timer;
	public bool resetTime = true;
	
	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Timer drives the tint fade. resetTime, set on a hit, zeroes it once so the fade
		// restarts; Timer*2 reaches 1, the end of the fade, after 0.5 s.
		Timer += Time.deltaTime;
		
		if(Health == 2){
			if(resetTime){
				Timer = 0;
				resetTime = false;
			}
			// At Health 3 or more, the tint is left as it is.
			Color1 = Color.Lerp(Color.grey, Color.yellow, Timer*2);
			field.renderer.material.SetColor("_TintColor", Color1);
		}
		if(Health == 1){
			if(resetTime){
				Timer = 0;
				resetTime = false;
			}
			Color1 = Color.Lerp(Color.yellow, Color.red, Timer*2);
			field.renderer.material.SetColor("_TintColor", Color1);
		}
		
		// Player is looked up once in Start. Once it is gone, as at game over, the mine stops homing
		// and the reset below still removes it.
		if(Player){
		Distance = Vector3.Distance(transform.position, Player.transform.position);
		
		//if close to player, home in on player
		if(Distance <= 5){
			// The lerp fraction is deltaTime*Speed/Distance, so it grows as the mine gets closer.
			// For example, Speed 0.1, Distance 2 and a 0.02 s frame close 0.001 of the gap per
			// frame.
			float y = Mathf.Lerp(transform.position.y, Player.transform.position.y, Time.deltaTime * Speed/Distance);
        	var pos_y = transform.position;
        	pos_y.y = y;
        	transform.position = pos_y;
		
        	float x = Mathf.Lerp(transform.position.x, Player.transform.position.x, Time.deltaTime * Speed/Distance);
        	var pos_x = transform.position;
        	pos_x.x = x;
        	transform.position = pos_x;
		}
		else {
			// Beyond 5 units, only the height follows the player and x stays unchanged.
			float y = Mathf.Lerp(transform.position.y, Player.transform.position.y, Time.deltaTime * Speed/Distance);
        	var pos_y = transform.position;
        	pos_y.y = y;
        	transform.position = pos_y;
		}
		}

		// Value is added on Reset too. Destroy takes effect at the end of the frame, so the lines
		// after it still run, and exploded keeps the explosion to one.
		if(Health <= 0 || EnemySpawner.Reset){
            SidescrollControl.PlayerScore += Value;
            Destroy(gameObject);
            if(!exploded){
                exploded=true;
                Instantiate(Explosion, transform.position, Quaternion.identity);
            }
        }
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "Bullet")
			{
				Health --;
				resetTime = true;
				GameObject explosion = null;
				explosion = (GameObject)Instantiate(hitParticle, transform.position, Quaternion.identity );
				// Parenting keeps the hit effect on the mine and removes it along with the mine.
				explosion.transform.parent = transform;
			}
		if(collision.gameObject.tag == "Player"){
      		Health = 0;
      	}
	}
	
	void OnTriggerEnter(Collider collision){
		// Rockets and contact with the player kill the mine at once, while each bullet takes one
		// point.
		if(collision.gameObject.tag == "Rocket"){
			Health = 0;
		}
		if(collision.gameObject.tag == "Bullet")
			{
				Health --;
				resetTime = true;
				GameObject explosion = null;
				explosion = (GameObject)Instantiate(hitParticle, transform.position, Quaternion.identity );
				explosion.transform.parent = transform;
			}
		if(collision.gameObject.tag == "Player"){
        	Health = 0;
        }
	}
}
