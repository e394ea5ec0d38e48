/*
 * Drifts this object toward a scaled share of the camera's movement.
 */
using UnityEngine;

public class SlowScroll : MonoBehaviour {
	
	public float xRate = 0.2f;
	public float yRate = 0.2f;
	
	private Vector3 velocity = Vector3.zero;
	
	// Update is called once per frame
	void Update () {
		// With xRate 0.2, a camera movement of 10 on x gives a target x of 2; z stays 0.
		Vector3 targetPos = new Vector3(CameraMovement.MovementX() * xRate, CameraMovement.MovementY() * yRate, 0);
		// SmoothDamp eases there over about 0.75 seconds.
		transform.position = Vector3.SmoothDamp(transform.position, targetPos, ref velocity, 0.75F);
	}
}
