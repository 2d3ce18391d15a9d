/*
 * Each frame this loads scene 1 when the Play joystick reports a finger down or a click, and scene
 * 2 for the Customize joystick.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	public Joystick Play;
	public Joystick Customize;

	public virtual void Update()
	{
		if (this.Play.IsFingerDown() || this.Play.Click)
		{
			UnityEngine.Application.LoadLevel(1);
		}
		if (this.Customize.IsFingerDown() || this.Customize.Click)
		{
			UnityEngine.Application.LoadLevel(2);
		}
	}
}
