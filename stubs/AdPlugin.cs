// Stand-in for the ad service's plug-in on the AdAPI object: it only keeps whether an ad is shown
// and logs each change.
using UnityEngine;

public class AdPlugin : MonoBehaviour
{
	public bool shown;

	public void Activate()
	{
		if (!shown) Debug.Log("ad shown");
		shown = true;
	}

	public void Deactivate()
	{
		if (shown) Debug.Log("ad hidden");
		shown = false;
	}
}
