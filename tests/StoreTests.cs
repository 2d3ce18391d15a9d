/*
 * Runs the store scene (level 3) and the menu's bank timer: buying items against the stored
 * Credits, paging, and the interest paid out. Each test writes Credits and related keys into its
 * own fresh prefs file before loading, so every expected total follows from those starting values.
 */
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
	/// <summary>
	/// In these checks an item counts as owned when its Check child is active.
	/// </summary>
	static bool Checked(string item) { return Find(item).transform.FindChild("Check").gameObject.active; }

	[Fact]
	public void Job25_StoreAndShop()
	{
		PlayerPrefs.SetInt("Credits", 5000);
		PlayerPrefs.SetInt("MiningLaser", 1);
		Load(3);
		Host.Click(200, 240);
		// Rockets cost 1000, so 5000 credits drop to 4000, SpentCredits records 1000 and ten
		// rockets are stored.
		Assert.Equal(4000, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(1000, PlayerPrefs.GetInt("SpentCredits"));
		Assert.Equal(10, PlayerPrefs.GetInt("Rockets"));
		Assert.Equal(1, Find("Rockets").audio.plays);
		Host.Click(48, 240);
		// Paging back from page 0 stays on page 0.
		Assert.Equal(0, Get<Store>("Store").currentPage);
		for (int i = 0; i < 3; i++) Host.Click(752, 240);
		Host.Touch(752, 240);
		Host.Frame();
		Host.Lift();
		// Three clicks plus one touch-and-lift make four forward inputs, which stop at page 3.
		Assert.Equal(3, Get<Store>("Store").currentPage);
		GameObject[] pages = Get<Store>("Store").Pages;
		Assert.True(pages[3].active && !pages[0].active && !pages[2].active);
		Host.Frame();
		Assert.True(Checked("MiningLaser"));
		Host.Click(200, 240);
		// MiningLaser is already owned, so clicking it spends nothing.
		Assert.Equal(4000, PlayerPrefs.GetInt("Credits"));
		Host.Click(48, 240);
		Host.Frame();
		Assert.Equal(2, Get<Store>("Store").currentPage);
		Host.Click(200, 240);
		Assert.Equal(0, PlayerPrefs.GetInt("BlueLevel3Super"));
		// At 4000 credits the 7000-credit BlueLevel3Super is not bought and stays unchecked.
		Assert.Equal(4000, PlayerPrefs.GetInt("Credits"));
		Assert.False(Checked("BlueLevel3Super"));
		Host.Click(48, 240);
		Host.Click(48, 240);
		Assert.DoesNotContain(Host.Scene(), g => g.name == "Check" && g.active);
	}

	[Theory]
	[InlineData("Rockets", 1000, "Rockets", 10)]
	[InlineData("DeathRay", 2500, "DeathRays", 5)]
	[InlineData("Shield", 2000, "Shields", 1)]
	[InlineData("BlueLevel2Super", 3500, "BlueLevel2Super", 1)]
	[InlineData("YellowLevel2Super", 3500, "YellowLevel2Super", 1)]
	[InlineData("RedLevel2Super", 3500, "RedLevel2Super", 1)]
	[InlineData("BlueLevel3Super", 7000, "BlueLevel3Super", 1)]
	[InlineData("YellowLevel3Super", 7000, "YellowLevel3Super", 1)]
	[InlineData("RedLevel3Super", 7000, "RedLevel3Super", 1)]
	[InlineData("MiningLaser", 3500, "MiningLaser", 1)]
	public void ShopPrices(string item, int price, string key, int amount)
	{
		PlayerPrefs.SetInt("Credits", price - 1);
		Load(3);
		while (Find(item) == null) Host.Click(752, 240);
		Vector3 at = Find(item).transform.position;
		// Item positions are fractions of the screen, scaled here to the 800x480 click space.
		Host.Click(at.x * 800, at.y * 480);
		// One credit short buys nothing; with exactly the price the item is bought, leaving 0
		// credits and SpentCredits equal to the price.
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		PlayerPrefs.SetInt("Credits", price);
		Host.Click(at.x * 800, at.y * 480);
		Assert.Equal(amount, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(price, PlayerPrefs.GetInt("SpentCredits"));
	}

	[Fact]
	public void Job26_Bank()
	{
		PlayerPrefs.SetInt("Credits", 10000);
		PlayerPrefs.SetInt("CreditHistory", 12000);
		PlayerPrefs.SetInt("SpentCredits", 2000);
		PlayerPrefs.SetInt("BankTimer", 1799);
		Load(0);
		Load(3);
		Host.Frame();
		// The bank page shows earned, interest, spent and current credits, each followed by @.
		Assert.Equal("12000@ 0@ 2000@ 10000@", Get<GUIText>("Earned").text + " " + Get<GUIText>("Interest").text + " " + Get<GUIText>("Spent").text + " " + Get<GUIText>("Current").text);
		Load(0);
		// After two visits to the menu there is still a single BankTimer object.
		Assert.Equal(1, Count("BankTimer"));
		Seconds(1.1f);
		// With the timer at 1799 the payout arrives within 1.1 s: 25 interest on 10000 credits.
		Assert.Equal(10025, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(25, PlayerPrefs.GetInt("InterestCredits"));
		Seconds(2);
		// Two seconds later the stored timer reads between 1 and 3, so it has started counting
		// again.
		Assert.InRange(PlayerPrefs.GetInt("BankTimer"), 1, 3);
		Assert.Equal("10025@", Get<GUIText>("CreditCount").text);
		LiveCreditCheck live = Get<LiveCreditCheck>("CreditCount");
		live.cheatCredits = 99;
		live.cheat = true;
		Host.Frame();
		// With cheat set, one frame writes cheatCredits into Credits; clearCache then removes the
		// key.
		Assert.Equal(99, PlayerPrefs.GetInt("Credits"));
		live.clearCache = true;
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("Credits"));
	}

	[Fact]
	public void InterestRounding()
	{
		Load(0);
		Interest bank = Get<Interest>("BankTimer");
		// Each pair is starting credits and the expected interest for one payout, forced by
		// setting the timer to 1800.
		foreach (int[] pair in new[] { new[] { 100, 0 }, new[] { 200, 0 }, new[] { 600, 2 }, new[] { 10000, 25 } })
		{
			PlayerPrefs.SetInt("Credits", pair[0]);
			bank.timer = 1800;
			Host.Frame();
			Assert.Equal(pair[0] + pair[1], PlayerPrefs.GetInt("Credits"));
		}
		// 27 is the sum of the four payouts: 0, 0, 2 and 25.
		Assert.Equal(27, PlayerPrefs.GetInt("InterestCredits"));
	}
}
