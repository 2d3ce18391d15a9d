/*
 * Store item button; each Shop instance sells the single item named by itemToBuy. Start takes the
 * GUIButton on the same object and loads owned counts and unlock flags. LateUpdate re-reads the
 * credit balances, handles a click through Buy and then shows Check when a one-time item is owned.
 * Buy matches the name and price, then Checkout plays a sound, deducts the charge and adds it to
 * the spent total in PlayerPrefs. The MiningLaser flag bought here is what Asteroid reads to drop
 * credits.
 */
using System;
using UnityEngine;

[Serializable]
public class Shop : MonoBehaviour
{
	public GUIButton Button;

	public string itemToBuy;
	public int Credits;
	public int SpentCredits;

	public int Rockets;
	public int DeathRays;
	public int Shields;
	public int hasBlueLevel2Super;
	public int hasYellowLevel2Super;
	public int hasRedLevel2Super;
	public int hasBlueLevel3Super;
	public int hasYellowLevel3Super;
	public int hasRedLevel3Super;
	public int hasMiningLaser;

	public GameObject Check;

	public virtual void Start()
	{
		// This replaces any inspector-assigned button with the GUIButton on this same object.
		this.Button = (GUIButton)((UnityEngine.Component)this).transform.GetComponent(typeof(GUIButton));
		this.Rockets = UnityEngine.PlayerPrefs.GetInt("Rockets");
		this.DeathRays = UnityEngine.PlayerPrefs.GetInt("DeathRays");
		this.Shields = UnityEngine.PlayerPrefs.GetInt("Shields");
		this.hasBlueLevel2Super = UnityEngine.PlayerPrefs.GetInt("BlueLevel2Super");
		this.hasYellowLevel2Super = UnityEngine.PlayerPrefs.GetInt("YellowLevel2Super");
		this.hasRedLevel2Super = UnityEngine.PlayerPrefs.GetInt("RedLevel2Super");
		this.hasBlueLevel3Super = UnityEngine.PlayerPrefs.GetInt("BlueLevel3Super");
		this.hasYellowLevel3Super = UnityEngine.PlayerPrefs.GetInt("YellowLevel3Super");
		this.hasRedLevel3Super = UnityEngine.PlayerPrefs.GetInt("RedLevel3Super");
		this.hasMiningLaser = UnityEngine.PlayerPrefs.GetInt("MiningLaser");
	}

	public virtual void LateUpdate()
	{
		// Balances are re-read every frame before Buy, so a purchase made by another Shop in the
		// scene is reflected before this one spends.
		this.Credits = UnityEngine.PlayerPrefs.GetInt("Credits");
		this.SpentCredits = UnityEngine.PlayerPrefs.GetInt("SpentCredits");
		if (this.Button.clicked)
		{
			this.Button.clicked = false;
			this.Buy();
		}
		// Check is set only for the one-time unlocks; consumable items leave it as it is.
		if (itemToBuy == "BlueLevel2Super")
		{
			if (hasBlueLevel2Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "YellowLevel2Super")
		{
			if (hasYellowLevel2Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "RedLevel2Super")
		{
			if (hasRedLevel2Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "BlueLevel3Super")
		{
			if (hasBlueLevel3Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "YellowLevel3Super")
		{
			if (hasYellowLevel3Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "RedLevel3Super")
		{
			if (hasRedLevel3Super == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
		if (itemToBuy == "MiningLaser")
		{
			if (hasMiningLaser == 0)
			{
				Check.active = false;
			}
			else
			{
				Check.active = true;
			}
		}
	}

	public virtual void Buy()
	{
		// Names must match exactly, so the consumables are "Rockets", "DeathRay" and "Shield". For
		// example, with 1200 credits, buying Rockets adds 10 rockets and leaves 200 credits.
		if (itemToBuy == "Rockets" && Credits >= 1000)
		{
			this.Rockets += 10;
			UnityEngine.PlayerPrefs.SetInt("Rockets", this.Rockets);
			this.Checkout(1000);
		}
		if (itemToBuy == "DeathRay" && Credits >= 2500)
		{
			this.DeathRays += 5;
			UnityEngine.PlayerPrefs.SetInt("DeathRays", this.DeathRays);
			this.Checkout(2500);
		}
		if (itemToBuy == "Shield" && Credits >= 2000)
		{
			this.Shields++;
			UnityEngine.PlayerPrefs.SetInt("Shields", this.Shields);
			this.Checkout(2000);
		}
		// One-time unlocks need the flag at 0. Setting both the field and the preference to 1
		// makes repeat clicks do nothing.
		if (hasBlueLevel2Super == 0 && itemToBuy == "BlueLevel2Super" && Credits >= 3500)
		{
			UnityEngine.PlayerPrefs.SetInt("BlueLevel2Super", 1);
			this.hasBlueLevel2Super = 1;
			this.Checkout(3500);
		}
		if (hasYellowLevel2Super == 0 && itemToBuy == "YellowLevel2Super" && Credits >= 3500)
		{
			UnityEngine.PlayerPrefs.SetInt("YellowLevel2Super", 1);
			this.hasYellowLevel2Super = 1;
			this.Checkout(3500);
		}
		if (hasRedLevel2Super == 0 && itemToBuy == "RedLevel2Super" && Credits >= 3500)
		{
			UnityEngine.PlayerPrefs.SetInt("RedLevel2Super", 1);
			this.hasRedLevel2Super = 1;
			this.Checkout(3500);
		}
		if (hasBlueLevel3Super == 0 && itemToBuy == "BlueLevel3Super" && Credits >= 7000)
		{
			UnityEngine.PlayerPrefs.SetInt("BlueLevel3Super", 1);
			this.hasBlueLevel3Super = 1;
			this.Checkout(7000);
		}
		if (hasYellowLevel3Super == 0 && itemToBuy == "YellowLevel3Super" && Credits >= 7000)
		{
			UnityEngine.PlayerPrefs.SetInt("YellowLevel3Super", 1);
			this.hasYellowLevel3Super = 1;
			this.Checkout(7000);
		}
		if (hasRedLevel3Super == 0 && itemToBuy == "RedLevel3Super" && Credits >= 7000)
		{
			UnityEngine.PlayerPrefs.SetInt("RedLevel3Super", 1);
			this.hasRedLevel3Super = 1;
			this.Checkout(7000);
		}
		if (hasMiningLaser == 0 && itemToBuy == "MiningLaser" && Credits >= 3500)
		{
			UnityEngine.PlayerPrefs.SetInt("MiningLaser", 1);
			this.hasMiningLaser = 1;
			this.Checkout(3500);
		}
	}

	/// <summary>
	/// There is no balance check here; each caller checks that Credits covers the price first.
	/// </summary>
	public virtual void Checkout(int Charge)
	{
		((Component)this).audio.pitch = UnityEngine.Random.Range(1f, 1.2f);
		((Component)this).audio.Play();
		// Only one branch in Buy can match itemToBuy, so a click charges at most once.
		this.Credits -= Charge;
		UnityEngine.PlayerPrefs.SetInt("Credits", this.Credits);
		this.SpentCredits += Charge;
		UnityEngine.PlayerPrefs.SetInt("SpentCredits", this.SpentCredits);
	}
}
