/*
 * Sets the d-pad's GUITexture each frame from two Joystick inputs. It uses LeftTex while the left
 * input has a finger down, RightTex while the right one does, and MiddleTex when neither does.
 */
using UnityEngine;
[System.Serializable]
	public class DpadSettings : MonoBehaviour
	{
	public Joystick LeftInput;
	public Joystick RightInput;
	public Texture LeftTex;
	public Texture RightTex;
	public Texture MiddleTex;
	public DpadSettings()
	{
}
	#region Methods	
	public virtual void Update()
	{
if(((bool) this.LeftInput.IsFingerDown()))
{
((Component)((Component)this).transform).guiTexture.texture = this.LeftTex;
}
// With both inputs down, the right texture wins because it is set last.
if(((bool) this.RightInput.IsFingerDown()))
{
((Component)((Component)this).transform).guiTexture.texture = this.RightTex;
}
if(((bool) this.RightInput.IsFingerDown()) == false && ((bool) this.LeftInput.IsFingerDown()) == false)
{
((Component)((Component)this).transform).guiTexture.texture = this.MiddleTex;
}
}
	#endregion
}
