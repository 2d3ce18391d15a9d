/*
 * Drives a projectile along its local up axis at speed 8 every frame and destroys it above height
 * 100. On any collision it spawns the Bomblets prefab where it was and removes itself.
 */
using UnityEngine;
[System.Serializable]
	public class BombletBullet : MonoBehaviour
	{
	public Transform Bomblets;
	public BombletBullet()
	{
}
	#region Methods	
	public virtual void Update()
	{
((Component)((Component)this).transform).rigidbody.velocity = (Vector3) (((Component)this).transform.up * 8);
if(!(((Transform) ((Component)this).transform as Transform).position.y <= 100))
{
Object.Destroy(((Component)this).gameObject);
}
}
public virtual void OnCollisionEnter(Collision collision)
{
Object.Instantiate(this.Bomblets, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
public virtual void OnTriggerEnter(Collider collision)
{
// Credit pickups and force fields let it pass without bursting.
if((((Component)((Component)collision).transform).tag != "Credit") && (((Component)((Component)collision).transform).tag != "ForceField"))
{
Object.Instantiate(this.Bomblets, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
}
	#endregion
}
