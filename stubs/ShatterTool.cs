// Stand-in for the outside mesh-shattering tool: it keeps the point it was asked to shatter at and
// how often it was asked.
using UnityEngine;

public class ShatterTool : MonoBehaviour
{
	public Vector3 point;
	public int asked;

	public void Shatter(Vector3 point)
	{
		this.point = point;
		asked++;
	}
}
