using System;
using UnityEngine;

/// <summary>
/// Touch or mouse button. Consumers read clicked and set it back to false themselves.
/// </summary>
[Serializable]
public class GUIButton : MonoBehaviour
{
	public bool clicked;
	public bool canClick;

	/// <summary>
	/// Starts ready, so the first touch can register.
	/// </summary>
	public GUIButton()
	{
		this.canClick = true;
	}

	// Called by Unity on mouse down event.
	public virtual void OnMouseDown()
	{
		this.clicked = true;
	}

	// Called by Unity on mouse up event.
	public virtual void OnMouseUp()
	{
		this.clicked = false;
	}

	// Called by Unity on every frame.
	public virtual void Update()
	{
		// canClick lets each press register once. Further touches are ignored until every finger
		// lifts.
		foreach (var touch in UnityEngine.Input.touches)
		{
			// Get each touch's position, and check it against the GUI texture's hitest.
			if (((GUIElement)((Component)this).guiTexture).HitTest(touch.position) && this.canClick)
			{
				this.canClick = false;
				this.clicked = true;
			}
		}
		// Reset canClick if there are no more touches.
		if (UnityEngine.Input.touchCount == 0)
		{
			this.canClick = true;
		}
	}
}
