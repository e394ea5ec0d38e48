/*
 * Bobs an object up and down while the player is inside its trigger. OnEnable randomizes speed and
 * period and starts a self-rescheduling Invoke that flips direction. Update moves the object only
 * while the flag is set.
 */
using UnityEngine;

public class ItemBob : MonoBehaviour {
	
	public float speed = 8;
	public float loopLength = 2;
	public int loops;
	
	private float originalY;
	
	public bool enabled;
	
	private bool firstLoop;
	private float startSpeed;
	private float startLoopLength;
	
	void Awake () {
		startSpeed = speed;
		startLoopLength = loopLength;
	}
	
	/// <summary>
	/// Each enable scales the set speed and loopLength down by up to 10%, afresh each time.
	/// </summary>
	void OnEnable () {
		originalY = transform.localPosition.y;
		
		speed = startSpeed * Random.Range(.9f, 1f);
		loopLength = startLoopLength * Random.Range(.9f, 1f);
		
		CancelInvoke("SwitchDirection");
		
		firstLoop = true;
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
			// Speed flips before the first leg, so the object moves down first. That leg lasts
			// half a period, so travel swings equally about the start height while the flag stays
			// set. For example, with loopLength 2 the first flip comes after 1 s and then every 2
			// s.
			Invoke("SwitchDirection", loopLength/2);
			firstLoop = false;
		} else {	
			Invoke("SwitchDirection", loopLength);
		}
	}
}
