/*
 * Controls a regular enemy. Plain enemies fall at Movespeed. Shooters descend to height 10, sweep
 * between x -5 and 5, and fire EnemyBullet from Firepoint every FireRate seconds. Aimers turn a
 * turret toward the player and fire at them. Each frame x is clamped, z is pinned to 0, and the
 * enemy is removed once below Deletelocation. Hits lower Health, and at zero it adds Value to the
 * shared score, drops random credits and explodes into scrap.
 */
using UnityEngine;
[System.Serializable]
	public class EnemySettings : MonoBehaviour
	{
	public Transform Firepoint;
	public Transform EnemyBullet;
	public int Health;
	public int Deletelocation;
	public Transform Explosion;
	public Transform Scrap;
	public int Movespeed;
	public bool exploded;
	public float Value;
	public bool Shooter;
	public bool Aimer;
	public bool MoveLeft;
	public bool MoveRight;
	public bool Set;
	public float Timer;
	public int FireRate;
	public bool canShoot;
	public Transform turret;
	public bool creditDrop;
	public int creditAward;
	public GameObject Credit;
	public EnemySettings()
	{
this.Health = 1;
this.Deletelocation = - 1;
this.Movespeed = 3;
this.Value = 1;
this.FireRate = 2;
}
	#region Methods	
	public virtual void Start()
	{
// When EnemySpawner.Ouya is set, each enemy is turned 90 degrees about y at spawn, so a yaw of 0
// becomes 90.
if((bool) EnemySpawner.Ouya)
{
float angleY = ((Transform) ((Component)this).transform as Transform).rotation.eulerAngles.y + 90;
Quaternion rotateY = ((Component)this).transform.rotation;
Vector3 ea = rotateY.eulerAngles;
ea.y = angleY;
rotateY.eulerAngles = ea;
((Component)this).transform.rotation = rotateY;
}
}
public virtual void Update()
{
// Reset kills the enemy through the normal death path below, so score and credits are still
// awarded.
if(EnemySpawner.Reset)
{
this.Health = 0;
}
if(!this.Shooter)
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(((Component)((Component)this).transform).rigidbody.velocity.x, - this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
if(this.Shooter)
{
// A shooter is held at exactly y = 10 once it gets there. Above that, it keeps falling.
if(!(((Transform) ((Component)this).transform as Transform).position.y > 10))
{
((Component)((Component)this).transform).transform.position = new Vector3(((Component)((Component)this).transform).transform.position.x, 10, ((Component)((Component)this).transform).transform.position.z);
// Set gives the first leftward push only once. The checks below turn it around at x -5 and 5.
if(!(this.Set))
{
this.Set = true;
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(- this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
if(!(((Transform) ((Component)this).transform as Transform).position.x >= -5))
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
if(!(((Transform) ((Component)this).transform as Transform).position.x <= 5))
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(- this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
}
else
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(((Component)((Component)this).transform).rigidbody.velocity.x, - this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
// Timer counts seconds. Once it passes FireRate, a shot is armed only when the enemy is below y =
// 11. Shooter and Aimer share Timer and canShoot, so an enemy with both flags adds deltaTime twice
// a frame.
this.Timer += Time.deltaTime;
if(!(this.Timer <= this.FireRate))
{
if(!(((Transform) ((Component)this).transform as Transform).position.y >= 11))
{
this.Timer = 0;
this.canShoot = true;
}
}
if(this.canShoot)
{
// The shot takes Firepoint's rotation, so its direction comes from how Firepoint is turned.
Object.Instantiate(this.EnemyBullet, ((Transform) this.Firepoint as Transform).position, ((Transform) this.Firepoint as Transform).rotation);
this.canShoot = false;
}
}
if(this.Aimer)
{
// The player is looked up every frame. While there is none, as at game over, it neither aims nor
// shoots.
GameObject player = GameObject.FindWithTag("Player");
if(player != null)
{
// targetPos is the player's forward direction in world space and only serves as the turret's up
// hint.
Vector3 targetPos = ((Transform) player.transform as Transform).TransformDirection(Vector3.forward);
Vector3 targetDir = ((Transform) player.transform as Transform).position - ((Transform) this.turret as Transform).position;
((Transform) this.turret as Transform).rotation = Quaternion.LookRotation(targetDir, targetPos);
this.Timer += Time.deltaTime;
if(!(this.Timer <= this.FireRate))
{
if(!(((Transform) ((Component)this).transform as Transform).position.y >= 11))
{
this.Timer = 0;
this.canShoot = true;
}
}
if(this.canShoot)
{
// Aimed shots spawn unrotated and are then turned to face the player's position at the moment of
// firing.
Transform bullet = (Transform) Object.Instantiate(this.EnemyBullet, ((Transform) this.Firepoint as Transform).position, Quaternion.identity);
((Component)bullet).transform.LookAt(player.transform);
this.canShoot = false;
((Component)this).audio.Play();
}
}
}
// Every enemy type is clamped to x in [-5, 5].
if(!(((Transform) ((Component)this).transform as Transform).position.x >= -5))
{
((Component)this).transform.position = new Vector3(- 5, ((Transform) ((Component)this).transform as Transform).position.y, ((Transform) ((Component)this).transform as Transform).position.z);
}
if(!(((Transform) ((Component)this).transform as Transform).position.x <= 5))
{
((Component)this).transform.position = new Vector3(5, ((Transform) ((Component)this).transform as Transform).position.y, ((Transform) ((Component)this).transform as Transform).position.z);
}
((Component)((Component)this).transform).transform.position = new Vector3(((Component)((Component)this).transform).transform.position.x, ((Component)((Component)this).transform).transform.position.y, 0);
if(this.Health > 0)
{
((Component)((Component)this).transform).rigidbody.freezeRotation = true;
}
// Below Deletelocation (default -1) the enemy is removed with no score, credits or explosion.
if(!(this.Deletelocation <= ((Transform) ((Component)this).transform as Transform).position.y))
{
Object.Destroy(((Component)this).gameObject);
}
// creditDropRate stays 0 unless Health reached zero in this frame.
int creditDropRate = default(int);
if(this.Health <= 0)
{
this.creditDrop = true;
// The integer range excludes its maximum, so values run from -5 to 9. Six of those 15 values drop
// no credits, and at most 9 credits drop.
creditDropRate = Random.RandomRange(-5, 10);
}
if(this.creditDrop)
{
// Score is cast to int after adding Value, so 40 plus the default 1 gives 41.
SidescrollControl.PlayerScore = (int) (SidescrollControl.PlayerScore + Value);
int i;
for(i = 0; i < creditDropRate; i++)
{
// Each credit lands up to half a unit from the centre in x and y.
Object.Instantiate(this.Credit, ((Transform) ((Component)this).transform as Transform).position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0), Quaternion.identity);
}
// The loop ends with i equal to creditDropRate, or does not run when the rate is below 1. So this
// check always passes, and scoring, dropping and destruction all happen in the same frame.
if((i == creditDropRate || creditDropRate < 1))
{
this.creditDrop = false;
if(!this.exploded)
{
this.exploded = true;
Object.Instantiate(this.Explosion, ((Component)this).transform.position, Quaternion.identity);
Object.Instantiate(this.Scrap, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
}
}
}
/// <summary>
/// With the default Health of 1, a single Bullet hit is enough. Player or Rocket contact kills
/// outright.
/// </summary>
public virtual void OnCollisionEnter(Collision collision)
{
if(collision.gameObject.tag == "Bullet")
{
this.Health--;
}
if(collision.gameObject.tag == "Player")
{
this.Health = 0;
}
if(collision.gameObject.tag == "Rocket")
{
this.Health = 0;
}
}
public virtual void OnTriggerEnter(Collider collision)
{
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Bullet")
{
this.Health--;
}
// BulletX2 is counted only through triggers and takes two points. A ForceField touch kills.
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "BulletX2")
{
this.Health-= 2;
}
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Rocket")
{
this.Health = 0;
}
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "ForceField")
{
this.Health = 0;
}
}
	#endregion
}
