using UnityEngine;
 
public class SmoothFollow2D : MonoBehaviour 
{
	
	public Transform target;
	public float smoothTime = 0.3F;
	
	private Transform thisTransform;
    private Vector2 velocity;
	
	
	public void Start() 
	
	{
		thisTransform = transform;
	}
	
	public void Update() 
	
	{
		// A destroyed target is replaced by the ship tagged Player, such as the one REPLAY makes;
		// with no ship (game over) the camera stays.
		if (!target)
		{
			GameObject player = GameObject.FindWithTag("Player");
			if (!player)
				return;
			target = player.transform;
		}
		
		// X and y are damped separately. Each keeps its own velocity between frames, and z is left
		// unchanged.
		float newX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 position = thisTransform.position;
		position.x = newX;
		thisTransform.position = position;
		
		float newY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		position = thisTransform.position;
		position.y = newY;
		thisTransform.position = position;
	}
}
