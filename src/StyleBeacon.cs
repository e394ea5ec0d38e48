/*
 * Grows its object by 5% every physics step.
 */
using UnityEngine;

public class StyleBeacon : MonoBehaviour {
	
	public int style;
	
	void FixedUpdate(){
		// The growth compounds: after ten steps the scale is about 1.63 times the original.
		transform.localScale *= 1.05f;
	}
}
