/*
 * Drives an enemy shot along its local forward axis at speed (default 8). It is destroyed once |x|
 * passes 25 or |y| passes 30, or on touching any collider or trigger.
 */
using UnityEngine;
[System.Serializable]
	public class BulletEnemy : MonoBehaviour
	{
	public int speed;
	public BulletEnemy()
	{
this.speed = 8;
}
	#region Methods	
	public virtual void Update()
	{
((Component)((Component)this).transform).rigidbody.velocity = (Vector3) (((Component)this).transform.forward * this.speed);
// Both bounds are checked every frame after the velocity is set.
if(!(Mathf.Abs(((Transform) ((Component)this).transform as Transform).position.x) <= 25))
{
Object.Destroy(((Component)this).gameObject);
}
if(!(Mathf.Abs(((Transform) ((Component)this).transform as Transform).position.y) <= 30))
{
Object.Destroy(((Component)this).gameObject);
}
}
public virtual void OnCollisionEnter(Collision collision)
{
Object.Destroy(((Component)this).gameObject);
}
public virtual void OnTriggerEnter(Collider collision)
{
Object.Destroy(((Component)this).gameObject);
}
	#endregion
}
