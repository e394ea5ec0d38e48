/*
 * Sends UpdateCamera to colliders tagged CameraTrigger when this collider enters them. It also
 * sends it from OnTriggerStay while checkStay is set, so a trigger that is already overlapping
 * still gets notified. A match or a second stay callback clears the flag, and SetCheckStay re-arms
 * it with the counter reset.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {

	private int checkStayCounter;
	private bool checkStay = true;
	
	private void OnTriggerEnter(Collider other) {
		if(other.tag == "CameraTrigger") {
			other.SendMessage("UpdateCamera");
		}
	}
	
	private void OnTriggerStay(Collider other) {
		if(!checkStay)
			return;
		
		if(other.CompareTag("CameraTrigger")) {
			checkStay = false;
			other.SendMessage("UpdateCamera");
		}
		checkStayCounter++;
		if(checkStayCounter >= 2) {
			checkStay = false;
		}
	}
	
	public void SetCheckStay() {
		checkStay = true;
		checkStayCounter = 0;
	}
	
	private void OnTriggerExit(Collider other) {
		if(other.CompareTag("CameraTrigger")) {
			checkStay = true;
		}
	}

	private void Update() {
	}
}
