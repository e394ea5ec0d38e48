using UnityEngine;

/// <summary>
/// Moves its object between a start and an end local position with iTween.
/// </summary>
public class MoveTo : MonoBehaviour {

	public Vector3 startPosition;
	public Vector3 endPosition;
	public float time = 0.5f;
	public iTween.EaseType easeType = iTween.EaseType.easeOutCubic;

	public void MoveToStart () {
		Move(startPosition);
	}

	public void MoveToEnd () {
		Move(endPosition);
	}

	void Move (Vector3 position) {
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", position, "time", time, "islocal", true, "easetype", easeType));
	}
}
