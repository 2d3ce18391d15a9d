using System;
using UnityEngine;

/// <summary>
/// Touch pad. IsFingerDown is true while a touch lies on the pad's GUI texture; Click follows the
/// mouse, as GUIButton does. A disabled pad reports no finger.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
	public bool Click;

	// Called by Unity on mouse down event.
	public virtual void OnMouseDown()
	{
		this.Click = true;
	}

	// Called by Unity on mouse up event.
	public virtual void OnMouseUp()
	{
		this.Click = false;
	}

	public virtual bool IsFingerDown()
	{
		if (!this.enabled)
		{
			return false;
		}
		foreach (var touch in UnityEngine.Input.touches)
		{
			if (((GUIElement)((Component)this).guiTexture).HitTest(touch.position))
			{
				return true;
			}
		}
		return false;
	}

	// Switches the pad off, as at the end of a game.
	public virtual void Disable()
	{
		this.enabled = false;
	}
}
