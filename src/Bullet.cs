/*
 * Moves a player shot along its local up axis at speed (default 8) while propel is set. It is
 * destroyed after 8 seconds, or once |x| passes 14 or |y| passes 100. A destroying shot spawns
 * hitEffect and removes itself on hitting anything but a Credit, and on triggers also anything but
 * a ForceField. With doDestroy off it passes through, spawning two passEffect copies on enemies,
 * mines and asteroids.
 */
using UnityEngine;
[System.Serializable]
	public class Bullet : MonoBehaviour
	{
	public GameObject hitEffect;
	public GameObject passEffect;
	public bool propel;
	public int speed;
	public bool doDestroy;
	private float life;
	public Bullet()
	{
this.propel = true;
this.speed = 8;
this.doDestroy = true;
}
	#region Methods	
	public virtual void Update()
	{
this.life += Time.deltaTime;
// life adds up frame times, so this limit is in seconds.
if(!(this.life <= 8))
{
Object.Destroy(((Component)this).gameObject);
}
if(this.propel)
{
((Component)((Component)this).transform).rigidbody.velocity = (Vector3) (((Component)this).transform.up * this.speed);
}
if(!(Mathf.Abs(((Transform) ((Component)this).transform as Transform).position.x) <= 14))
{
Object.Destroy(((Component)this).gameObject);
}
if(!(Mathf.Abs(((Transform) ((Component)this).transform as Transform).position.y) <= 100))
{
Object.Destroy(((Component)this).gameObject);
}
}
public virtual void OnCollisionEnter(Collision collision)
{
if((((Component)collision.transform).tag != "Credit") && this.doDestroy)
{
Object.Instantiate(this.hitEffect, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
}
public virtual void OnTriggerEnter(Collider collision)
{
if((((Component)((Component)collision).transform).tag != "Credit") && this.doDestroy)
{
if((((Component)((Component)collision).transform).tag != "ForceField"))
{
Object.Instantiate(this.hitEffect, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
}
// Piercing shots never remove themselves here, only by time or bounds.
if(!this.doDestroy)
{
if((((Component)collision).tag == "Enemy") || (((Component)collision).tag == "Mine") || (((Component)collision).tag == "Asteroid"))
{
Object.Instantiate(this.passEffect, ((Component)this).transform.position, Quaternion.identity);
Object.Instantiate(this.passEffect, ((Component)this).transform.position, Quaternion.identity);
}
}
}
	#endregion
}
