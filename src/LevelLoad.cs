/*
 * Each frame this polls the assigned GUIButton; on a click it clears the flag so the load is
 * requested once, then loads levelToLoad by name.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLoad : MonoBehaviour
{
	public string levelToLoad;

	public GUIButton Button;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (this.Button.clicked)
		{
			this.Button.clicked = false;
			UnityEngine.Application.LoadLevel(this.levelToLoad);
		}
	}
}
