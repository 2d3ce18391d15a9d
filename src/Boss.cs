/*
 * Moves a boss that falls at Movespeed until height 10, then holds it there and sweeps it left and
 * right between x -3 and 3. Each frame x is clamped to [-5, 5] and z is pinned to 0. Bullet hits
 * take one Health each, while Player or Rocket contact zeroes it. When Health reaches zero or
 * EnemySpawner.Reset is set, it spawns one explosion and two scrap pieces. It then tells
 * LevelSetup to StartUp, adds Value to the shared score, grants the player power and destroys
 * itself.
 */
using UnityEngine;
[System.Serializable]
	public class Boss : MonoBehaviour
	{
	public Transform EnemyBullet;
	public int Health;
	public Transform Explosion;
	public Transform Scrap;
	public int Movespeed;
	public bool exploded;
	public float Value;
	public bool MoveLeft;
	public bool MoveRight;
	public bool Set;
	public float Timer;
	public float FireRate;
	public bool canShoot;
	public Boss()
	{
this.Health = 100;
this.Movespeed = 3;
this.Value = 1000;
this.FireRate = 2;
}
	#region Methods	
	public virtual void Update()
	{
// At or below 10 the boss is held at exactly y = 10. Above that, it keeps falling at Movespeed.
if(!(((Component)((Component)this).transform as Transform).position.y > 10))
{
((Component)((Component)this).transform).transform.position = new Vector3(((Component)((Component)this).transform).transform.position.x, 10, ((Component)((Component)this).transform).transform.position.z);
// Set makes the first leftward push happen only once, on reaching height 10. After that, only the
// edge checks below change direction.
if(!(this.Set))
{
this.Set = true;
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(- this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
// Past x = -3 the velocity turns right, and past 3 it turns left. With Movespeed 3, one sweep from
// 3 to -3 takes about 2 seconds.
if(!(((Transform) ((Component)this).transform as Transform).position.x >= -3))
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
if(!(((Transform) ((Component)this).transform as Transform).position.x <= 3))
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(- this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.y, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
}
else
{
((Component)((Component)this).transform).rigidbody.velocity = new Vector3(((Component)((Component)this).transform).rigidbody.velocity.x, - this.Movespeed, ((Component)((Component)this).transform).rigidbody.velocity.z);
}
// This hard clamp to [-5, 5] sits outside the ±3 turn points, so the boss never leaves that band.
if(!(((Transform) ((Component)this).transform as Transform).position.x >= -5))
{
((Component)((Component)this).transform).transform.position = new Vector3(- 5, ((Component)((Component)this).transform).transform.position.y, ((Component)((Component)this).transform).transform.position.z);
}
if(!(((Transform) ((Component)this).transform as Transform).position.x <= 5))
{
((Component)((Component)this).transform).transform.position = new Vector3(5, ((Component)((Component)this).transform).transform.position.y, ((Component)((Component)this).transform).transform.position.z);
}
((Component)((Component)this).transform).transform.position = new Vector3(((Component)((Component)this).transform).transform.position.x, ((Component)((Component)this).transform).transform.position.y, 0);
// Rotation stays frozen while alive, so hits do not spin it.
if(this.Health > 0)
{
((Component)((Component)this).transform).rigidbody.freezeRotation = true;
}
// Reset ends the boss by the same path as losing its Health, so score and power are still given.
// The exploded flag keeps the effects to one set.
if((this.Health <= 0) || EnemySpawner.Reset)
{
if(!(this.exploded))
{
this.exploded = true;
Object.Instantiate(this.Explosion, ((Component)this).transform.position, Quaternion.identity);
Object.Instantiate(this.Scrap, ((Component)this).transform.position, Quaternion.identity);
Object.Instantiate(this.Scrap, ((Component)this).transform.position, Quaternion.identity);
}
// Needs an object named LevelSetup, or Find returns null and the broadcast throws. A player that is
// gone, as at game over, gets no power.
GameObject levelSetup = GameObject.Find("LevelSetup");
levelSetup.BroadcastMessage("StartUp");
// Value is a float and the sum is cast to int, so a score of 250 plus 1000 gives 1250.
SidescrollControl.PlayerScore = (int) (SidescrollControl.PlayerScore + Value);
GameObject player = GameObject.FindGameObjectWithTag("Player");
if(player != null)
{
player.BroadcastMessage("AddPower");
}
Object.Destroy(((Component)this).gameObject);
}
}
/// <summary>
/// Each Bullet hit takes one point, so the default 100 Health lasts 100 hits.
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
/// <summary>
/// The trigger path has the same Bullet and Rocket rules but no Player case.
/// </summary>
public virtual void OnTriggerEnter(Collider collision)
{
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Bullet")
{
this.Health--;
}
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Rocket")
{
this.Health = 0;
}
}
	#endregion
}
