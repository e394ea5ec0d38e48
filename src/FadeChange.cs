/*
 * Its Start and Update are empty, so the component has no runtime effect.
 */
using UnityEngine;

public class FadeChange : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
