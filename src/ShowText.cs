/*
 * Shows the target object while a collider with the chosen tag is inside this trigger and hides it
 * on exit, logging each enter and exit.
 */
using UnityEngine;

public class ShowText : MonoBehaviour {

	public GameObject target;
	public string tag = "Player";

	public void OnTriggerEnter (Collider other) {
		print("Trigger Enter: "+other.tag);
		if (other.CompareTag(tag)) {
			target.SetActive(true);
		}
	}

	public void OnTriggerExit (Collider other) {
		print("Trigger Exit: "+other.tag);
		if (other.CompareTag(tag)) {
			target.SetActive(false);
		}
	}	
}
