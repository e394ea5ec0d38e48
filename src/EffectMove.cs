using UnityEngine;

/// <summary>
/// Moves the effect at moveBy per second, scaled 0.75x to 1.5x once in Awake when randomized.
/// </summary>
public class EffectMove : MonoBehaviour {
	private 		Vector3 	moveUse;
	public 			Vector3 	moveBy = Vector3.zero;
	
	public			bool		force;
	private			Vector3		forceUse;
	public 			Vector3 	forceBy = Vector3.zero;
	
	public			bool		randomize;
	
	public			bool		moveByWordPos;
	
	private			Vector3		origLoc;
	
	void Awake () {
		origLoc = transform.localPosition;
		
		if (randomize) {
			moveUse = moveBy * Random.Range(0.75f, 1.5f);
			forceUse = forceBy * Random.Range(0.75f, 1.5f);
		} else {
			moveUse = moveBy;
		}
	}
	
	public void OnSpawned () {
		// Resets to the position captured in Awake so reused pool instances start in place.
		transform.localPosition = origLoc;
	}
	
	void Update () {
		gameObject.transform.Translate(moveUse * Time.deltaTime);
	}
}
