/*
 * Tilts toward the player's horizontal movement by snapping to the right or left marker, then
 * snaps back to the neutral marker after rotateTime. Zero velocity counts as left, and each
 * placement sits 0.1 below the marker's z.
 */
using UnityEngine;

public class LcdShake : MonoBehaviour
{
	public float rotateTime = 0.5f;
	public Transform rotLeft;
	public Transform rotRight;
	public Transform rotNone;

	public void Shake(){
		if (PlayerData.playerXVelocity > 0){
			transform.position = rotRight.position - new Vector3(0, 0, 0.1f);
			transform.rotation = rotRight.rotation;
		}
		else{
			transform.position = rotLeft.position - new Vector3(0, 0, 0.1f);
			transform.rotation = rotLeft.rotation;
		}
		Invoke("ResetRotation", rotateTime);
	}

	void ResetRotation(){
		transform.position = rotNone.position - new Vector3(0, 0, 0.1f);
		transform.rotation = rotNone.rotation;
	}
}
