/*
 * Rotates the object by rotateUse degrees per second. With randomize on, rotateBy is scaled once
 * in Start by a factor from -1.25 to 1.25, so a factor of -0.5 turns (0,0,100) into (0,0,-50) and
 * reverses the spin.
 */
using UnityEngine;

public class EffectRotate : MonoBehaviour {
	
	private 		Vector3 	rotateUse;
	public 			Vector3 	rotateBy = Vector3.zero;
	
	public			bool		randomize;
	
	void Start () {
		if (randomize) {
			rotateUse = rotateBy * Random.Range(-1.25f, 1.25f);
		} else {
			rotateUse = rotateBy;
		}
	}
	
	void Update () {
		gameObject.transform.Rotate(rotateUse * Time.deltaTime);
	}
}
