/*
 * Moves a Rigidbody ship straight from the two input axes each physics step while not frozen,
 * storing the step's displacement as the shared velocity.
 */
using UnityEngine;

public class PlayerMovementShip : PlayerMovement {

	private Rigidbody rigidBody;
    public float speed = 5;

	void Awake () {
		rigidBody = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
		if (PlayerBase.frozen == true) {
			return;
		}
		Vector3 newVelocity = new Vector3(cInput.GetAxis("Horizontal") * Time.deltaTime * speed, cInput.GetAxis("Vertical") * Time.deltaTime * speed, 0);
		rigidbody.MovePosition(rigidbody.position + newVelocity);
		velocity = newVelocity;
		rigidbody.velocity = Vector3.zero;
	}
}
