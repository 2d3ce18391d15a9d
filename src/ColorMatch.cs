/*
 * On each GUI pass, tints this GUITexture with the saved ColorR, ColorG and ColorB values, each
 * lowered by 0.3.
 */
using UnityEngine;
[System.Serializable]
	public class ColorMatch : MonoBehaviour
	{
	public ColorMatch()
	{
}
	#region Methods	
	public virtual void OnGUI()
	{
((Component)this).guiTexture.color = new Color(PlayerPrefs.GetFloat("ColorR") - 0.3f, PlayerPrefs.GetFloat("ColorG") - 0.3f, PlayerPrefs.GetFloat("ColorB") - 0.3f, 255);
}
	#endregion
}
