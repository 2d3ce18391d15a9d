/*
 * Bank summary screen. Start reads the earned, interest, spent and current credit totals from
 * PlayerPrefs. Update writes each into its GUIText with "@" appended. Only the interest total is
 * re-read while the scene runs; the other three keep their Start values.
 */
using System;
using UnityEngine;

[Serializable]
public class OmniBank : MonoBehaviour
{
	public int earnedMoney;
	public GUIText earnedMoneyGUI;
	public int interestMoney;
	public GUIText interestMoneyGUI;
	public int spentMoney;
	public GUIText spentMoneyGUI;
	public int currentMoney;
	public GUIText currentMoneyGUI;

	public virtual void Start()
	{
		this.earnedMoney = UnityEngine.PlayerPrefs.GetInt("CreditHistory");
		this.interestMoney = UnityEngine.PlayerPrefs.GetInt("InterestCredits");
		this.spentMoney = UnityEngine.PlayerPrefs.GetInt("SpentCredits");
		this.currentMoney = UnityEngine.PlayerPrefs.GetInt("Credits");
	}

	public virtual void Update()
	{
		this.earnedMoneyGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition((object)this.earnedMoney, "@");
		this.interestMoneyGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition((object)this.interestMoney, "@");
		this.spentMoneyGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition((object)this.spentMoney, "@");
		this.currentMoneyGUI.text = Boo.Lang.Runtime.RuntimeServices.op_Addition((object)this.currentMoney, "@");
		// This read comes after the display, so a new interest value shows one frame later.
		this.interestMoney = UnityEngine.PlayerPrefs.GetInt("InterestCredits");
	}
}
