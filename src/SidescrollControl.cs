/*
 * Drives the player ship. Start reads the saved color, credits, super-weapon flags and ammo from
 * PlayerPrefs and moves the ship to the PlayerSpawn object. Each Update sets the time scale from
 * the static pause flag and commits pending credits. While canControl is true it also moves,
 * clamps, fires and checks for death, then syncs the shield, death ray and ability buttons.
 * Collision and trigger handlers change the static Health, Power and weapon state that Update
 * reads. OnGUI draws the pause button and a low-health overlay.
 */
using UnityEngine;
 
public class SidescrollControl : MonoBehaviour 
{
	public GUISkin Skin;
	
	public Transform Explosion;
	public Transform Scrap;
	public bool exploded = false;
	
	/// <summary>
	/// Each hit takes 10 off Power, and a value under 10 becomes 10 instead; AddPower adds 10.
	/// </summary>
	public float Power;
	public GUITexture PowerMeter;
	public GUIText PowerText;
	public bool canSuper;
	public int powerPercent = 100;
	public float startingpower = 100f;
	
    public float Movespeed = 1f;
	
	private Transform thisTransform;

    private Vector3 velocity;
	
    public float forwardSpeed =4;
    public float backwardSpeed =4;
    public float jumpSpeed =16;
    public float inAirMultiplier = 0.25f;
	public Joystick LeftDpad;
	public Joystick RightDpad;
	
	public Joystick jumpTouchPad;
	public Joystick superTouchPad;
	
	private bool shooting;
	
	public Transform BulletSingle;
	public Transform BulletRapid;
	public GameObject BulletRapidLV2;
	public GameObject BulletRapidLV3;
	public Transform BulletTri;
	public GameObject BulletTriLV2;
	public GameObject BulletTriLV3;
	public Transform BulletBomblets;
	public Transform BulletBombletsLV2;
	public Transform BulletBombletsLV3;
	public Transform Rockets;
	
	public GameObject Shield;
	public bool shieldActive ;
	public float deathRayTimer;
	public GameObject DeathRay;
	public int RocketAmmo;
	public int DeathRayAmmo;
	public int ShieldAmmo;
	
	public Transform Firepoint;
	public Transform RocketPointLeft;
	public Transform RocketPointRight;
	
	/// <summary>
	/// Cooldown in seconds between shots, set by whichever weapon branch last fired.
	/// </summary>
	public float WeaponRate = 1f; 
	/// <summary>
	/// 0 is single shot, 1 rapid, 2 tri and 3 bomblets; WeaponLevel runs 1 to 3 and picks the rate
	/// and prefab within a mode.
	/// </summary>
	public int WeaponMode = 0;
	public int WeaponLevel = 1;
	public float Timer;
	
	/// <summary>
	/// Static, so it is shared by all instances; OnGUI toggles it and Update turns it into a time
	/// scale of 0 or 1.
	/// </summary>
	public static bool isPaused;
	
	/// <summary>
	/// Start overwrites only r, g and b, so alpha keeps this initial value.
	/// </summary>
	public Color ShipColor = new  Color(0,0,0,255);
	public GameObject[] Changeables;
	
	public Mesh[] ShipModels;
	public int ModelNumber = 0;
	
	/// <summary>
	/// Static and shared by all instances. Update treats anything below 10 as 0, and Health pickups
	/// cap it at 100.
	/// </summary>
	public static int Health = 100;
	
	public float flicker;
	public bool flickerUp= true;
	
	
	public GameObject creditGUI;
	
	public float creditTimer;
	public int creditsToAdd;
	
	public GUIText CreditGui;
	public int totalCredits;
	public int earnedMoney;
	
	/// <summary>
	/// Static gate: movement, firing, death handling and the EnemySpawner.Reset check in Update run
	/// only while it is true.
	/// </summary>
	public static bool canControl;
	
	
	public GameObject RocketButton;
	public GameObject ShieldButton;
	public GameObject DeathRayButton;
	
	public GameObject TouchControls;
	
	public GameObject musicPlayer;
	
	/// <summary>
	/// A value of 1 means the super prefab for that color and level is owned; anything else falls
	/// back to the base bullet.
	/// </summary>
	public int hasLevel2Blue;
	public int hasLevel2Yellow;
	public int hasLevel2Red;
	public int hasLevel3Blue;
	public int hasLevel3Yellow;
	public int hasLevel3Red;
	
	public static int PlayerScore;
	
	
	public void Start()
	{
		// GetFloat returns 0 for a missing key, so a player who never picked a color gets black.
		ShipColor.r = PlayerPrefs.GetFloat("ColorR");
		ShipColor.g = PlayerPrefs.GetFloat("ColorG");
		ShipColor.b = PlayerPrefs.GetFloat("ColorB");
		
		for(int i=0; i < Changeables.Length; i++)
		{
			Changeables[i].renderer.material.color = ShipColor;
		}
		
		
		thisTransform = (Transform)GetComponent(typeof(Transform));	
		
		
		GameObject player = GameObject.Find("PlayerSpawn");       
		if (player)
		{
			thisTransform.position = player.transform.position;
		}
		
		// On this platform the ship is turned to face -90 degrees about y and the on-screen touch
		// controls are hidden.
		if(EnemySpawner.Ouya)
		{
			Quaternion rotation = transform.rotation;
			Vector3 euler = rotation.eulerAngles;
			euler.y = -90;
			rotation.eulerAngles = euler;
			transform.rotation = rotation;
			TouchControls.SetActiveRecursively(false);
		}
		
		CreditGui.text= "? " + creditsToAdd + " @";
	
	
	
	totalCredits = PlayerPrefs.GetInt("Credits");
	earnedMoney = PlayerPrefs.GetInt("CreditHistory");
	
	hasLevel2Blue = PlayerPrefs.GetInt("BlueLevel2Super");
	hasLevel2Yellow = PlayerPrefs.GetInt("YellowLevel2Super");
	hasLevel2Red = PlayerPrefs.GetInt("RedLevel2Super");
	hasLevel3Blue = PlayerPrefs.GetInt("BlueLevel3Super");
	hasLevel3Yellow = PlayerPrefs.GetInt("YellowLevel3Super");
	hasLevel3Red = PlayerPrefs.GetInt("RedLevel3Super");
	
	RocketAmmo = PlayerPrefs.GetInt("Rockets");
	DeathRayAmmo = PlayerPrefs.GetInt("DeathRays");
	ShieldAmmo = PlayerPrefs.GetInt("Shields");
}


/// <summary>
/// Disabling the component stops both Update and OnGUI for this ship.
/// </summary>
public void OnEndGame()
{
	LeftDpad.Disable();
	RightDpad.Disable();
	jumpTouchPad.Disable();
	enabled = false;
}
public void Update () 
{

	if(isPaused)
		Time.timeScale = 0;
	else
		Time.timeScale = 1;
	
	
	
	
	
	
	// Credits picked up within the 2-second window are only shown. Once it runs out they are added
	// to the saved total (interest paid meanwhile counts) and history, saved, and cleared, so later
	// frames add zero. Example: pickups at 0s and 1s commit 2 credits at 3s.
	if(creditTimer > 0)
	{
	creditTimer-= Time.deltaTime;
	CreditGui.active = true;
CreditGui.text = creditsToAdd + "@";
	}
	else
	
	{
	CreditGui.active = false;
	totalCredits = PlayerPrefs.GetInt("Credits") + creditsToAdd;
	PlayerPrefs.SetInt("Credits", totalCredits);
	
	earnedMoney += creditsToAdd;
	PlayerPrefs.SetInt("CreditHistory", earnedMoney);
	creditsToAdd =0;
	}
	
	if(canControl == true)
	{
	
	// Movement is rebuilt from input each frame, so with no input the ship stops at once.
	Vector3 direction = Vector3.zero;
	
	// Pins the ship to y = 1 and z = 0 every frame, so only x changes through play.
	Vector3 position = transform.position;
	position.y = 1;
	transform.position = position;
	position = transform.position;
	position.z = 0;
	transform.position = position;
	
	bool exploded = false;
	
	if (Input.GetKey("d") || RightDpad.IsFingerDown())
	direction = Vector3.right * forwardSpeed * Movespeed;
	
	// Checked after "d", so holding both directions moves the ship left.
	if (Input.GetKey("a") || LeftDpad.IsFingerDown())
	direction = Vector3.left * backwardSpeed * Movespeed;
	
	// A ship left with 5 health counts as dead on this frame.
	if (Health < 10)
			Health = 0;
			
		// The local exploded is reset to false each frame, so this runs whenever Health is at or
		// below 0. It spawns explosion and scrap, destroys the parent object and with it this
		// ship, and sets the pause and spawner flags.
		if (Health <= 0 && exploded != true)
		{
			exploded = true;
			Pause.Activated = true;
			Instantiate(Explosion, transform.position, Quaternion.identity);
			Instantiate(Scrap, transform.position, Quaternion.identity);
			Destroy (transform.parent.gameObject);
			
			
			
			EnemySpawner.Reset = true;
		}
		
	
	
	
	// A shot fires only when the fire input is held and the previous cooldown has ended. Each mode
	// branch sets shooting, restarts Timer and picks a new WeaponRate.
	if (Input.GetKey ("space") || jumpTouchPad.IsFingerDown())
	
	if(!shooting)
	
	{	
	if(WeaponMode == 0)
	{
		Instantiate(BulletSingle, Firepoint.transform.position, Quaternion.identity);
		shooting = true;
		Timer = 0;
		WeaponRate = 1;	
		audio.Play();
		
	}

	
	
	if(WeaponMode == 1)
	{
		shooting = true;
		Timer = 0;

		audio.Play();
		
		// Rapid rates are 0.25 s at level 1, 0.2 s at level 2, and at level 3 either 0.5 s with
		// the owned super prefab or 0.1 s with the base bullet.
		if(WeaponLevel == 1)
		{
			WeaponRate = 0.25f;
			Instantiate(BulletRapid, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 2)
		{
			WeaponRate = 0.2f;
			if(hasLevel2Blue == 1)
		Instantiate(BulletRapidLV2, Firepoint.transform.position, Quaternion.identity);
		else
		Instantiate(BulletRapid, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 3)

		if(hasLevel3Blue == 1)
		{
			WeaponRate = 0.5f;
			Instantiate(BulletRapidLV3, Firepoint.transform.position, Quaternion.identity);
		}
		else
		{
			WeaponRate = 0.1f;
			Instantiate(BulletRapid, Firepoint.transform.position, Quaternion.identity);
		}
	}
		if(WeaponMode == 2)
	{
		shooting = true;
		Timer = 0;

		audio.Play();
		
		// Tri rates are 0.9 s at level 1 and 0.5 s at level 2, or at level 3 when the super is
		// owned.
		if(WeaponLevel == 1)
		{
			WeaponRate = 0.9f;
			Instantiate(BulletTri, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 2)
		{
			WeaponRate = 0.5f;
			if(hasLevel2Yellow == 1)
		Instantiate(BulletTriLV2, Firepoint.transform.position, Quaternion.identity);
		else
		Instantiate(BulletTri, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 3)

		if(hasLevel3Yellow == 1)
		{
			WeaponRate = 0.5f;
			Instantiate(BulletTriLV3, Firepoint.transform.position, Quaternion.identity);
		}
		else
			Instantiate(BulletTri, Firepoint.transform.position, Quaternion.identity);
		
	}
	
		if(WeaponMode == 3)
	{
		shooting = true;
		Timer = 0;

		audio.Play();
		
		// Bomblet rates are 1 s, then 0.6 s, then 0.5 s with the level 3 super or 0.3 s without
		// it.
		if(WeaponLevel == 1)
		{
			WeaponRate = 1;
			Instantiate(BulletBomblets, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 2)
		{
			WeaponRate = 0.6f;
			if(hasLevel2Red == 1)
		Instantiate(BulletBombletsLV2, Firepoint.transform.position, Quaternion.identity);
		else
		Instantiate(BulletBomblets, Firepoint.transform.position, Quaternion.identity);
		}
		
		if(WeaponLevel == 3)

		if(hasLevel3Red == 1)
		{
			WeaponRate = 0.5f;
			Instantiate(BulletBombletsLV3, Firepoint.transform.position, Quaternion.identity);
		}
		else
		{
			WeaponRate = 0.3f;
			Instantiate(BulletBomblets, Firepoint.transform.position, Quaternion.identity);
		}
	}
	}
	
	
	if(shooting==true)
		Timer += Time.deltaTime;
		
	
	// Example: rapid level 1 sets a rate of 0.25. At 60 frames per second Timer passes 0.25 after
	// about 16 frames, which clears shooting and lets the next held press fire.
	if(Timer> WeaponRate)
		
	{
		Timer = 0;
		shooting = false;
	}
	
	
	
	transform.position = transform.position + direction * Time.deltaTime;
	
	// Keeps x within -5 to 5 after movement has been applied.
	if(transform.position.x>5)
	
	{
		Vector3 clamped = transform.position;
		clamped.x = 5;
		transform.position = clamped;
	}
	
	if(transform.position.x<-5)
	
	{
		Vector3 clamped = transform.position;
		clamped.x = -5;
		transform.position = clamped;
	}
	
	// While the spawner's reset flag is set, the ship is kept at zero health.
	if(EnemySpawner.Reset)
		
		Health = 0;
	}
	
																			//Other Buttons
	
	if(shieldActive==true)
	Shield.gameObject.active =true;
	else
	Shield.gameObject.active =false;
	
	
	if(deathRayTimer >0)
	{
		deathRayTimer -= Time.deltaTime;
		DeathRay.active =true;
		}
		else
		DeathRay.active =false;
	

	
	// Each ability button is shown only while its ammo is above zero, and its "Amount" child shows
	// the count.
	if(RocketAmmo >0)
	{
		RocketButton.gameObject.SetActiveRecursively(true);
		(((GUIText)(RocketButton.transform.FindChild("Amount")).GetComponent(typeof(GUIText)))).text =  RocketAmmo + " ";
	}
	else
	RocketButton.gameObject.SetActiveRecursively(false);
	
	
	if(DeathRayAmmo >0)
	{
		DeathRayButton.gameObject.SetActiveRecursively(true);
		(((GUIText)(DeathRayButton.transform.FindChild("Amount")).GetComponent(typeof(GUIText)))).text =  DeathRayAmmo + " ";
	}
	else
	DeathRayButton.gameObject.SetActiveRecursively(false);
	
		
	if(ShieldAmmo >0)
	{
		ShieldButton.gameObject.SetActiveRecursively(true);
		(((GUIText)(ShieldButton.transform.FindChild("Amount")).GetComponent(typeof(GUIText)))).text =  ShieldAmmo + " ";
	}
	else
	ShieldButton.gameObject.SetActiveRecursively(false);
	
	
	// A rocket launch costs 2 ammo, and the new count is saved at once.
	if(((GUIButton)(RocketButton.GetComponent(typeof(GUIButton)))).clicked)
	{
		if(RocketAmmo>=2)
	{
		((GUIButton)(RocketButton.GetComponent(typeof(GUIButton)))).clicked = false;
		Instantiate(Rockets, Firepoint.transform.position, Quaternion.identity);
		RocketAmmo -= 2;
		PlayerPrefs.SetInt("Rockets", RocketAmmo);
		
		}
		}
		
	// The death ray lasts 5 seconds. A new one can start only after the previous one ends; a press
	// while one is on is dropped.
	if(((GUIButton)(DeathRayButton.GetComponent(typeof(GUIButton)))).clicked)
	{
		if(DeathRayAmmo>=1)
		if(!(deathRayTimer >0))
	{
		((GUIButton)(DeathRayButton.GetComponent(typeof(GUIButton)))).clicked = false;
		// The new count is saved straight away, so the charge is spent even if the run ends.
		deathRayTimer =5;
	
		DeathRayAmmo --;
		PlayerPrefs.SetInt("DeathRays", DeathRayAmmo);
		
		}
		else
		((GUIButton)(DeathRayButton.GetComponent(typeof(GUIButton)))).clicked = false;
		}
	
	// A new shield starts with 5 health and can only be raised when none is active; a press while
	// one is up is dropped.
	if(((GUIButton)(ShieldButton.GetComponent(typeof(GUIButton)))).clicked)
	{
	if(ShieldAmmo>=1)
		if(!shieldActive)
	
	{
		((GUIButton)(ShieldButton.GetComponent(typeof(GUIButton)))).clicked = false;
		shieldActive =true;
		((ForceField)(Shield.GetComponent(typeof(ForceField)))).Health = 5;
		ShieldAmmo --;
		PlayerPrefs.SetInt("Shields", ShieldAmmo);

		}
		else
		((GUIButton)(ShieldButton.GetComponent(typeof(GUIButton)))).clicked = false;
		}
}



/// <summary>
/// While the shield is active every collision is ignored, Health pickups included. A hit costs 10
/// health, sets WeaponMode to 0 and shakes the camera; a mine sets Health to 0. A Health pickup
/// adds 50, so 70 becomes 100 after the cap.
/// </summary>
public void OnCollisionEnter (Collision collision) 
{
	if(shieldActive != true)
	{
		if (collision.gameObject.tag == ("Enemy") || collision.gameObject.tag == ("EnemyBullet") || collision.gameObject.tag == ("Asteroid"))
		{
			Health -= 10;
			if (Power >= 10)
				Power -= 10;
			else Power = 10;
			WeaponMode = 0;
			Handheld.Vibrate();
			Camera.main.animation.Play("Shake");
		}
		
		if (collision.gameObject.tag == ("Mine"))
		{
			Health = 0;
			WeaponMode = 0;
			Handheld.Vibrate();
			Camera.main.animation.Play("Shake");
		}
		
		if (collision.gameObject.tag == ("Health"))
		{	
			Health += 50;
			
			if(Health >100)
				Health = 100;
		}	
			

		
	}
	

}

/// <summary>
/// Damage here also needs the shield to be down, but power-ups are taken regardless. Picking up the
/// current mode raises the level up to a maximum of 3, while another mode switches to it at level
/// 1. Example: rapid at level 3 stays at 3 on a rapid pickup, and a tri pickup then gives mode 2 at
/// level 1.
/// </summary>
public void OnTriggerEnter(Collider collision) 
{

	if(shieldActive != true)
	{
		if (collision.gameObject.tag == ("Enemy") || collision.gameObject.tag == ("EnemyBullet") || collision.gameObject.tag == ("Asteroid"))
		{
			Health -= 10;
			if (Power >= 10)
				Power -= 10;
			else Power = 10;
			WeaponMode = 0;
			Handheld.Vibrate();
			Camera.main.animation.Play("Shake");
		}
	}

		if (collision.gameObject.tag == ("PowerUpRapid"))
			if (WeaponMode == 1 && WeaponLevel <= 3)
		{
			if(WeaponLevel != 3)
			WeaponLevel ++;
		}
		else
		{
		WeaponLevel = 1;
		WeaponMode = 1;
		}
		
		if (collision.gameObject.tag == ("PowerUpTri"))
			if (WeaponMode == 2 && WeaponLevel <= 3)
		{
			if(WeaponLevel != 3)
			WeaponLevel ++;
		}
		else
		{
		WeaponLevel = 1;
		WeaponMode = 2;
		}

		if (collision.gameObject.tag == ("PowerUpBomblets"))
			if (WeaponMode == 3 && WeaponLevel <= 3)
		{
			if(WeaponLevel != 3)
			WeaponLevel ++;
		}
		else
		{
		WeaponLevel = 1;
		WeaponMode = 3;
		}
	
}

/// <summary>
/// Each pickup restarts the 2-second display window and adds one pending credit, which Update
/// commits once the window runs out.
/// </summary>
public void AddCredit()
{
	creditTimer =2;
	creditsToAdd ++;
}

public void AddPower()
{
	// A boss kill gives back the 10 power that a hit takes.
	Power += 10;
}
	
		
		
		
/// <summary>
/// The button sits 90 px from the right edge and is 80x40. The volume lines sit outside the button
/// checks, so they run on every GUI call: 0.5 while playing and 0 while paused.
/// </summary>
public void OnGUI()
{
GUI.skin = Skin;
	if(isPaused ==false)
	{
		if(GUI.Button(new Rect(Screen.width - 90,10,80,40),"Pause"))
		isPaused = true;
		GameObject.FindGameObjectWithTag("MusicSource").transform.audio.volume = 0.5f;
	}
	else
	{
		if(GUI.Button(new Rect(Screen.width - 90,10,80,40),"Resume"))
		isPaused = false;
		GameObject.FindGameObjectWithTag("MusicSource").transform.audio.volume = 0f;
	}
	
	// At 10 health or less a full-screen red box flickers. Its alpha moves at 0.5 per second
	// between just below 0 and just above 0.7, about 1.4 s each way.
	if(Health <=10)	
	{
	GUI.color = Color.red;
	
	Color tempColor = GUI.color;
	tempColor.a = flicker;
	GUI.color = tempColor;
	
	

	
	if(flicker >0.7)
		flickerUp = false;
		
	if(flicker <0)
		flickerUp = true;
	
	if(flickerUp == true)
		flicker += 0.5f * Time.deltaTime;
	else
		flicker -= 0.5f * Time.deltaTime;
	
		
	
	
	GUI.Box(new Rect(0,0,Screen.width,Screen.height)," ");
	}
		// Resets the color so that later GUI calls are not tinted.
		GUI.color = Color.white;
	
	
	
	
	
}
}
