/*
 * Removes itself after lifetime seconds (default 2). If it has a light, it widens the light's
 * range by 10 each frame during the first lifetime / 2 seconds, using integer division.
 */
using UnityEngine;
[System.Serializable]
	public class Explosion : MonoBehaviour
	{
	public int lifetime;
	public float life;
	public Explosion()
	{
this.lifetime = 2;
}
	#region Methods	
	public virtual void Update()
	{
this.life += Time.deltaTime;
if(!(this.life >= this.lifetime / 2) && ((Component)((Component)this).transform).light != null)
{
((Component)((Component)this).transform).light.range = ((Component)((Component)this).transform).light.range + 10;
}
if(!(this.life <= this.lifetime))
{
Object.Destroy(((Component)this).gameObject);
}
}
	#endregion
}
