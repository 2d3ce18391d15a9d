/*
 * Makes a shield that loses one Health (default 5) to each enemy bullet or enemy and all of it to
 * a mine. Its tint steps from green through yellow and orange to red as Health falls. Each step
 * fades over half a second from a restarted Timer. At zero it clears the player's shieldActive
 * flag and deactivates itself.
 */
using UnityEngine;
[System.Serializable]
	public class ForceField : MonoBehaviour
	{
	public int Health;
	public Color Color1;
	public Color Color0;
	public float Timer;
	public bool resetTime;
	public SidescrollControl Player;
	public ForceField()
	{
this.Health = 5;
this.resetTime = true;
}
	#region Methods	
	public virtual void Start()
	{
// Needs an object tagged Player with a SidescrollControl component when the shield starts.
this.Player = (SidescrollControl) GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(SidescrollControl));
}
public virtual void Update()
{
this.Timer += Time.deltaTime;
// Full health sets a fixed tint every frame, with no fade.
if(this.Health == 5)
{
((Component)this).renderer.material.SetColor("_TintColor", new Color32(120, 255, 56, 70));
}
if(this.Health == 4)
{
if(this.resetTime)
{
this.Timer = 0;
this.resetTime = false;
}
// Timer * 2 reaches 1 after half a second, and from then on Lerp holds the second colour.
this.Color1 = Color.Lerp(new Color32(142, 255, 56, 59), new Color32(255, 220, 62, 59), this.Timer *2);
((Component)this).renderer.material.SetColor("_TintColor", this.Color1);
}
if(this.Health == 3)
{
if(this.resetTime)
{
this.Timer = 0;
this.resetTime = false;
}
this.Color1 = Color.Lerp(new Color32(255, 220, 62, 59), new Color32(255, 150, 37, 59), this.Timer *2);
((Component)this).renderer.material.SetColor("_TintColor", this.Color1);
}
if(this.Health == 2)
{
if(this.resetTime)
{
this.Timer = 0;
this.resetTime = false;
}
this.Color1 = Color.Lerp(new Color32(255, 150, 37, 59), new Color32(255, 70, 15, 59), this.Timer *2);
((Component)this).renderer.material.SetColor("_TintColor", this.Color1);
}
if(this.Health == 1)
{
if(this.resetTime)
{
this.Timer = 0;
this.resetTime = false;
}
this.Color1 = Color.Lerp(new Color32(255, 193, 37, 59), new Color32(255, 0, 0, 59), this.Timer *2);
((Component)this).renderer.material.SetColor("_TintColor", this.Color1);
}
// The object is deactivated rather than destroyed, so it keeps its state.
if(this.Health <= 0)
{
this.Player.shieldActive = false;
((Component)((Component)this).transform).gameObject.active = false;
}
}
public virtual void OnTriggerEnter(Collider collision)
{
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "EnemyBullet" || ((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Enemy")
{
this.Health--;
// resetTime makes the next Update restart Timer for the new fade.
this.resetTime = true;
}
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Mine")
{
this.Health = 0;
}
}
	#endregion
}
