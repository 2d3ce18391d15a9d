/*
 * Shows the saved Credits value with an @ after it every frame. While cheat is set it keeps
 * overwriting Credits with cheatCredits. While clearCache is set it wipes all saved preferences
 * every frame.
 */
using UnityEngine;
[System.Serializable]
	public class LiveCreditCheck : MonoBehaviour
	{
	public int Credits;
	public GUIText Text;
	public int cheatCredits;
	public bool cheat;
	public bool clearCache;
	public LiveCreditCheck()
	{
}
	#region Methods	
	public virtual void Start()
	{
}
public virtual void Update()
{
this.Credits = PlayerPrefs.GetInt("Credits");
this.Text.text = System.Convert.ToString(this.Credits) + "@";
if(this.cheat)
{
PlayerPrefs.SetInt("Credits", this.cheatCredits);
}
if(this.clearCache)
{
PlayerPrefs.DeleteAll();
}
}
	#endregion
}
