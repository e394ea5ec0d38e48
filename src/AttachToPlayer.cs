using UnityEngine;

/// <summary>
/// Keeps its object (the audio listener) on the target that CharacterManager points at the active
/// character's ground point.
/// </summary>
public class AttachToPlayer : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position;
		}
	}
}
