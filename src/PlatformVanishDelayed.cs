/*
 * Swaps to the off object activationTime seconds after the player steps on, then back after
 * offTime, via delayed Invoke calls.
 */
using UnityEngine;

public class PlatformVanishDelayed : PlatformBase {

	public GameObject goPlatformOn, goPlatformOff;
	public float activationTime = 1, offTime = 5;
    private bool activated;

	protected override void FixedUpdate () {
	    if (playerIsOn && activated == false) {
		    Invoke("SwitchToOff", activationTime);
            // Set at once so only one switch is scheduled per cycle; SwitchToOn clears it.
            activated = true;
        }
        
        base.FixedUpdate();
	}

	protected void SwitchToOff() {
		goPlatformOff.SetActive(true);
		goPlatformOn.SetActive(false);
		Invoke("SwitchToOn", offTime);
	}

	protected void SwitchToOn() {
		goPlatformOff.SetActive(false);
		goPlatformOn.SetActive(true);
        activated = false;
	}
}
