/*
 * Shows TexDown while the linked Joystick reports a finger down and TexUp otherwise. When
 * colorMatch is set, it also tints the texture with the saved ColorR, ColorG and ColorB values,
 * each lowered by 0.3.
 */
using UnityEngine;
[System.Serializable]
	public class ButtonSettings : MonoBehaviour
	{
	public Joystick Input;
	public Texture TexDown;
	public Texture TexUp;
	public bool colorMatch;
	public ButtonSettings()
	{
}
	#region Methods	
	public virtual void Update()
	{
if(((bool) this.Input.IsFingerDown()))
{
((Component)((Component)this).transform).guiTexture.texture = this.TexDown;
}
else
{
((Component)((Component)this).transform).guiTexture.texture = this.TexUp;
}
}
public virtual void OnGUI()
{
if(this.colorMatch)
{
((Component)this).guiTexture.color = new Color(PlayerPrefs.GetFloat("ColorR") - 0.3f, PlayerPrefs.GetFloat("ColorG") - 0.3f, PlayerPrefs.GetFloat("ColorB") - 0.3f, 255);
}
}
	#endregion
}
