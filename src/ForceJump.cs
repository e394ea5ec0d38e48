/*
 * Bounces the active character with bounceForce when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ForceJump : MonoBehaviour {

	public float bounceForce = 2;

	void OnTriggerEnter(Collider col) {

		if (col.tag == "Player") {
			CharacterManager.ActiveCharacter().GetComponent<PlayerMovement>().ForceJump(bounceForce, true);
		}

	}

}
