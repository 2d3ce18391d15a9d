/*
 * Makes a credit pickup drift toward the player once a one-second delay has passed. On touching
 * the player it destroys itself and gives them a credit.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
	public class Credit : MonoBehaviour
	{
	public GameObject Player;
	public float Speed;
	public float Distance;
	private bool follow;
	public Credit()
	{
this.Speed = 0.1f;
this.Distance = 1;
}
	#region Methods	
	/// <summary>
	/// Start runs as a coroutine. The player is looked up once before the wait, and follow turns on
	/// only after one second.
	/// </summary>
	public virtual IEnumerator Start()
	{
this.Player = GameObject.FindGameObjectWithTag("Player");
yield return new WaitForSeconds(1);
this.follow = true;
}
public virtual void FixedUpdate()
{
// If no Player-tagged object existed at start, the credit never moves.
if((this.follow && this.Player != null))
{
// The Lerp fraction is deltaTime * Speed / Distance, so each step moves it about deltaTime * Speed
// units whatever the gap. At 0.02 s and Speed 0.1, that is 0.002 units.
this.Distance = Vector3.Distance(((Transform) ((Component)this).transform as Transform).position, this.Player.transform.position);
float y = Mathf.Lerp(((Transform) ((Component)this).transform as Transform).position.y, this.Player.transform.position.y, Time.deltaTime * this.Speed / this.Distance);
((Component)this).transform.position = new Vector3(((Transform) ((Component)this).transform as Transform).position.x, y, ((Transform) ((Component)this).transform as Transform).position.z);
float x = Mathf.Lerp(((Transform) ((Component)this).transform as Transform).position.x, this.Player.transform.position.x, Time.deltaTime * this.Speed / this.Distance);
((Component)this).transform.position = new Vector3(x, ((Transform) ((Component)this).transform as Transform).position.y, ((Transform) ((Component)this).transform as Transform).position.z);
}
}
public virtual void OnTriggerEnter(Collider collision)
{
if(((GameObject) ((Component)collision).transform.gameObject as GameObject).tag == "Player")
{
// AddCredit goes to the player's object and its children, not to this credit.
Object.Destroy(((Component)this).gameObject);
((Component)collision).BroadcastMessage("AddCredit");
}
}
	#endregion
}
