/*
 * Player customisation screen. Start loads the saved colour channels and model index from
 * PlayerPrefs. OnGUI lets three sliders edit R, G and B. Update saves all four values every frame,
 * moves the model index with the arrow buttons and puts the matching mesh on PlayerModel. ACCEPT
 * writes the Data preference and loads scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomizeGui : MonoBehaviour
{
	public float R;

	public float G;

	public float B;

	public GUISkin Skin;

	public GUIButton leftButton;

	public GUIButton rightButton;

	public int modelNumber;

	public Mesh[] PlayerMeshs;

	public GameObject PlayerModel;

	public virtual void Start()
	{
		this.R = UnityEngine.PlayerPrefs.GetFloat("ColorR");
		this.G = UnityEngine.PlayerPrefs.GetFloat("ColorG");
		this.B = UnityEngine.PlayerPrefs.GetFloat("ColorB");
		// Missing keys read as 0, so a first run starts at black with model 0.
		this.modelNumber = UnityEngine.PlayerPrefs.GetInt("PlayerModel");
	}

	public virtual void Update()
	{
		// These saves run before the button handling, so a model change made this frame is stored
		// on the next frame.
		UnityEngine.PlayerPrefs.SetFloat("ColorR", this.R);
		UnityEngine.PlayerPrefs.SetFloat("ColorG", this.G);
		UnityEngine.PlayerPrefs.SetFloat("ColorB", this.B);
		UnityEngine.PlayerPrefs.SetInt("PlayerModel", this.modelNumber);
		// The flag is cleared only when the index can move, so a click at the edge stays set.
		if (this.leftButton.clicked && this.modelNumber > 0)
		{
			this.leftButton.clicked = false;
			this.modelNumber--;
		}
		// This lets the index reach 3, but the clamp below pulls it back to 2. The index therefore
		// stays in 0–2, and PlayerMeshs needs at least three entries.
		if (this.rightButton.clicked && this.modelNumber < 3)
		{
			this.rightButton.clicked = false;
			this.modelNumber++;
		}
		if (this.modelNumber > 2)
		{
			this.modelNumber = 2;
		}
		if (this.modelNumber < 0)
		{
			this.modelNumber = 0;
		}
		if (this.modelNumber == 0)
		{
			MeshFilter meshFilter = (MeshFilter)this.PlayerModel.GetComponent(typeof(MeshFilter));
			meshFilter.mesh = this.PlayerMeshs[0];
		}
		if (this.modelNumber == 1)
		{
			MeshFilter meshFilter2 = (MeshFilter)this.PlayerModel.GetComponent(typeof(MeshFilter));
			meshFilter2.mesh = this.PlayerMeshs[1];
		}
		if (this.modelNumber == 2)
		{
			MeshFilter meshFilter3 = (MeshFilter)this.PlayerModel.GetComponent(typeof(MeshFilter));
			meshFilter3.mesh = this.PlayerMeshs[2];
		}
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.skin = this.Skin;
		// num is half the screen width, and each control starts at a quarter of it. For an
		// 800-pixel screen, the controls span x = 200 to 600, so they are centred.
		int num = UnityEngine.Screen.width / 2;
		UnityEngine.GUI.color = UnityEngine.Color.red;
		this.R = UnityEngine.GUI.HorizontalSlider(new Rect((float)(num - num / 2), (float)(UnityEngine.Screen.height / 2 - 140), (float)num, (float)30), this.R, (float)0, 1f);
		UnityEngine.GUI.color = UnityEngine.Color.green;
		this.G = UnityEngine.GUI.HorizontalSlider(new Rect((float)(num - num / 2), (float)(UnityEngine.Screen.height / 2 - 80), (float)num, (float)30), this.G, (float)0, 1f);
		UnityEngine.GUI.color = UnityEngine.Color.blue;
		this.B = UnityEngine.GUI.HorizontalSlider(new Rect((float)(num - num / 2), (float)(UnityEngine.Screen.height / 2 - 20), (float)num, (float)30), this.B, (float)0, 1f);
		UnityEngine.GUI.color = UnityEngine.Color.white;
		if (UnityEngine.GUI.Button(new Rect((float)(num - num / 2), (float)(UnityEngine.Screen.height / 2 + 40), (float)num, (float)40), "ACCEPT"))
		{
			// The Data preference is set to 1 before returning to scene 0.
			UnityEngine.PlayerPrefs.SetFloat("Data", 1);
			UnityEngine.Application.LoadLevel(0);
		}
	}
}
