/*
 * Pushes the rigidbody along its own axes, with one launch force when spawned and an acceleration
 * every frame.
 */
using UnityEngine;

public class BulletShoot : MonoBehaviour {
	
	public Vector3 launchForce;
	public Vector3 movementForce;
	
	void OnSpawned () {
		// Zeroing velocity first keeps earlier motion out of the new launch.
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddRelativeForce(launchForce, ForceMode.Force);
	}
	
	// Update is called once per frame
	void Update () {
		rigidbody.AddRelativeForce(movementForce, ForceMode.Acceleration);
	}
}
