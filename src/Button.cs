using UnityEngine;

public class Button : MonoBehaviour {

	//pressed is used to transmitt the clicked state between
	//buttons and classes.
	public static bool pressed;

	public void OnMouseDown () {
		pressed = true;
	}

	public void OnMouseUp(){
		pressed = false;
	}
}
