/*
 * Applies the saved ship colour, and at start the saved model, to the ship and the listed objects,
 * writing defaults on first run. Start reads PlayerPrefs once, with the "Data" key marking that
 * values exist. When Live is set, Update re-reads the colour every frame so saved changes show at
 * once.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {

	public GameObject Ship;
	public Color ShipColor;
	public GameObject[] Changeables;
	public bool Live;
	public Mesh[] PlayerMeshs;
	public int modelNumber;
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("Data")){
			ShipColor.r = PlayerPrefs.GetFloat("ColorR");
            ShipColor.g = PlayerPrefs.GetFloat("ColorG");
            ShipColor.b = PlayerPrefs.GetFloat("ColorB");
            modelNumber = PlayerPrefs.GetInt("PlayerModel");
            ((MeshFilter)Ship.GetComponent(typeof(MeshFilter))).mesh = PlayerMeshs[modelNumber];
            ShipColor.a = 255;
		}
		else{
			// The defaults are written so that later reads, here and in Update, find them.
			PlayerPrefs.SetInt("Data", 1);
			ShipColor.r = 0.75f;
			ShipColor.g = 0.8f;
			ShipColor.b = 0.77f;
			ShipColor.a = 255;
			PlayerPrefs.SetFloat("ColorR",0.75f);
			PlayerPrefs.SetFloat("ColorG",0.8f);
			PlayerPrefs.SetFloat("ColorB",0.77f);
		}
		
		for(int i = 0; i < Changeables.Length; i++)
			Changeables[i].renderer.material.color = ShipColor;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the colour is refreshed here; the mesh is set in Start alone.
		if(Live){
			if(PlayerPrefs.HasKey("Data")){
				ShipColor.r = PlayerPrefs.GetFloat("ColorR");
            	ShipColor.g = PlayerPrefs.GetFloat("ColorG");
            	ShipColor.b = PlayerPrefs.GetFloat("ColorB");
            	ShipColor.a = 255;
            }
            else{
            	ShipColor.r = 0.75f;
				ShipColor.g = 0.8f;
				ShipColor.b = 0.77f;
				ShipColor.a = 255;
				PlayerPrefs.SetFloat("ColorR",0.75f);
				PlayerPrefs.SetFloat("ColorG",0.8f);
				PlayerPrefs.SetFloat("ColorB",0.77f);
				PlayerPrefs.SetInt("Data", 1);
            }
            
            for(int i = 0; i < Changeables.Length; i++)
				Changeables[i].renderer.material.color = ShipColor;
		}
	}
}
