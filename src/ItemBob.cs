using UnityEngine;

public class ItemBob : MonoBehaviour {
	
	public float speed = 8;
	public float loopLength = 2;
	public int loops;
	
	private float originalY;
	
	public bool enabled;
	
	private bool firstLoop;
	
	/// <summary>
	/// Each enable scales speed and loopLength down by up to 10%, and repeated enables compound
	/// this.
	/// </summary>
	void OnEnable () {
		originalY = transform.localPosition.y;
		
		speed *= Random.Range(.9f, 1f);
		loopLength *= Random.Range(.9f, 1f);
		
		// Cancelling the pending flip keeps a re-enable from running two direction timers.
		CancelInvoke("SwitchDirection");
		
		SwitchDirection();
	}
	
	void OnDisable() {
		enabled = false;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			enabled = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.CompareTag("Player")) {
			enabled = false;
		}
	}
	
	void Update () {
		if (enabled) {
			transform.Translate(0, speed * Time.deltaTime, 0);
		}
	}
	
	public void Reset() {
		transform.localPosition = new Vector3(0f, originalY, 0f);
	}
	
	private void SwitchDirection() {
		loops ++;
		speed *= -1;
		if (firstLoop) {
			Invoke("SwitchDirection", loopLength/2);
			firstLoop = false;
		} else {	
			Invoke("SwitchDirection", loopLength);
		}
	}
}
