/*
 * Once timer passes fadeTime, each frame lowers the renderer's material alpha by 0.005. Because
 * the step is per frame, a fully opaque material takes 200 frames to reach zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Runway : MonoBehaviour
{
	public float timer;

	public float fadeTime;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		timer += UnityEngine.Time.deltaTime;
		// Because of the negation, fading starts only when timer is strictly greater than
		// fadeTime.
		if (!(timer <= fadeTime))
		{
			float num = ((UnityEngine.Component)base.transform).renderer.material.color.a - 0.005f;
			Color color = ((UnityEngine.Component)base.transform).renderer.material.color;
			float a;
			color.a = a = num;
			Color color2;
			((UnityEngine.Component)base.transform).renderer.material.color = color2 = color;
		}
	}
}
