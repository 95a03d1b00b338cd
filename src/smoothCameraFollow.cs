/*
 * Each frame, eases the camera toward the position that puts the target at the centre of its view,
 * using SmoothDamp with dampTime and a velocity carried between frames.
 */
using UnityEngine;

public class smoothCameraFollow : MonoBehaviour 
{
	public Transform target;
	public float dampTime = 0.15f;
	Vector3 velocity = Vector3.zero;
	
	void Update() 
	{
		if (target) 
		{
			Vector3 point = camera.WorldToViewportPoint(target.position);
			Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
			Vector3 destination = transform.position + delta;
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}
	}
}
