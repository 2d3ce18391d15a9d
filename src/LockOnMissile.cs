/*
 * Flies a missile forward at speed and locks on to the nearest Enemy-tagged object, searching
 * again whenever it has none. After 0.8 seconds it starts turning toward the target. A lock marker
 * is drawn over the target after 0.5 seconds. After lifetime seconds it spawns hitEffect and
 * destroys itself.
 */
using UnityEngine;
[System.Serializable]
	public class LockOnMissile : MonoBehaviour
	{
	public GameObject hitEffect;
	public GameObject target;
	public float speed;
	public float lifetime;
	public float time;
	public Vector3 targeting;
	public Texture lockPick;
	public Vector2 lockPos;
	public LockOnMissile()
	{
this.speed = 5;
this.lifetime = 5;
}
	#region Methods	
	public virtual void Start()
	{
FindTarget();
}
public virtual void Update()
{
this.time += Time.deltaTime;
((Component)this).transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
if(this.target == null)
{
FindTarget();
}
else
{
this.targeting = Vector3.Slerp(((Transform) ((Component)this).transform as Transform).position, this.target.transform.position, Time.deltaTime / 2);
// The target's screen point is stored here for OnGUI to draw.
this.lockPos = (Vector2) (Vector2)Camera.mainCamera.WorldToScreenPoint(this.target.transform.position);
if(!(this.time <= 0.8f))
{
((Component)this).transform.LookAt(this.targeting);
}
}
if(!(this.time <= this.lifetime))
{
Object.Instantiate(this.hitEffect, ((Component)this).transform.position, Quaternion.identity);
Object.Destroy(((Component)this).gameObject);
}
}
public virtual void OnGUI()
{
if(!(this.time <= 0.5f))
{
Vector2 pos = GUIUtility.ScreenToGUIPoint(this.lockPos);
// Screen y grows upward while GUI y grows downward, so y is flipped. The 20-pixel offsets centre
// the 40-pixel marker.
GUI.DrawTexture(new Rect(pos.x - 20, Screen.height - pos.y - 20, 40, 40), this.lockPick);
}
}
/// <summary>
/// Picks the Enemy with the smallest squared distance and stores it in target, returning null every
/// time. With no enemies, target stays null.
/// </summary>
public virtual GameObject FindTarget()
{
GameObject[] objects = GameObject.FindGameObjectsWithTag("Enemy");
float distance = float.PositiveInfinity;
GameObject chosen = null;
foreach(GameObject target in objects)
{
Vector3 diff = (Vector3) (((Transform) target.transform as Transform).position - ((Transform) ((Component)this).transform as Transform).position);
float curr = diff.sqrMagnitude;
if(!(curr >= distance))
{
chosen = target;
distance = curr;
}
}
this.target = chosen;
return null;
}
	#endregion
}
