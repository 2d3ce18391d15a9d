using UnityEngine;
/// <summary>
/// Every 1800 seconds of play this adds 0.25% of saved Credits, rounded. For example, 10,000
/// credits earn 25, and 100 credits earn 0.
/// </summary>
[System.Serializable]
	public class Interest : MonoBehaviour
	{
	public float timer;
	public int Credits;
	public int interestMoney;
	public static Interest kept;
	public Interest()
	{
}
	#region Methods	
	public virtual void Start()
	{
}
public virtual void Awake()
{
// Survives scene loads so the half-hour timer keeps running. The copy that a later load of its
// scene makes removes itself, so interest is paid once.
if(Interest.kept)
{
Object.Destroy(((Component)this).gameObject);
return;
}
Interest.kept = this;
Object.DontDestroyOnLoad(((Component)((Component)this).transform).gameObject);
this.timer = PlayerPrefs.GetInt("BankTimer");
// Timer is saved each second as whole seconds, so a restart resumes within a couple of seconds of
// where it stopped.
InvokeRepeating("SaveTime", 1, 1);
}
public virtual void Update()
{
// Re-read every frame so credits spent or won elsewhere count toward the next payout.
this.Credits = PlayerPrefs.GetInt("Credits");
this.interestMoney = PlayerPrefs.GetInt("InterestCredits");
this.timer += Time.deltaTime;
if(!(this.timer < 1800))
{
this.timer = 0;
float creditsBonus = this.Credits * 0.0025f;
this.Credits = (int) (this.Credits + Mathf.Round(creditsBonus));
PlayerPrefs.SetInt("Credits", this.Credits);
this.interestMoney = (int) (this.interestMoney + Mathf.Round(creditsBonus));
PlayerPrefs.SetInt("InterestCredits", this.interestMoney);
}
}
public virtual void SaveTime()
{
PlayerPrefs.SetInt("BankTimer", (int) this.timer);
}
	#endregion
}
