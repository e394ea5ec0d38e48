/*
 * Fires on a repeating schedule. Each entry of delays is a wait in seconds, divided by
 * StyleManager's enemy fire rate times world time scale, and the index wraps after the last entry.
 */
using UnityEngine;

public class CannonTimed : CannonBase {

	public float[] delays;
	public int currentDelay;
	public float timeOffset;
	public float timeStamp;
	public bool attackTriggered;

	protected override void Start() {
		// Backdating by timeOffset and delays[0] makes the first shot due at once when timeOffset
		// is 0 and both rates are 1.
		timeStamp = Time.fixedTime - timeOffset - delays[0];
		currentDelay = 0;
		base.Start();
	}

	public void Activated() {
		timeStamp = Time.fixedTime - timeOffset - delays[0];
		currentDelay = 0;
	}

	public void ResetTime() {
		timeStamp = Time.fixedTime - timeOffset - delays[0];
		currentDelay = 0;
	}

	private void FixedUpdate() {

		// A 2 second entry with fire rate 2 and time scale 1 waits 1 second.
		float currentDelayTime = delays[currentDelay] / (StyleManager.enemyFireRate * StyleManager.worldTimeScale);

		//fire timer
		if(Time.fixedTime - timeStamp >= currentDelayTime) {
			FireCannon();
			// Adding the interval, not resetting to now, keeps shots on a fixed grid even when a
			// FixedUpdate runs late.
			timeStamp += currentDelayTime;//should be at a constant rate, not delayed
			currentDelay++;

			if(currentDelay >= delays.Length) {
				currentDelay = 0;
			}
		}
	}

}
