/*
 * Sinks the platform once the player has stayed on it activationTime seconds, and raises it
 * otherwise. Leaving resets the timer.
 */
using UnityEngine;

public class PlatformSinkDelayed : PlatformSink {

    private float onTime;
	public float activationTime = 1;

	protected override void FixedUpdate () {
        if (!platformIsOn) return;
    
        CheckIfPlayerOn();

        if (playerIsOn) {
            // At 0.02 s per fixed step and activationTime 1, sinking begins on the 50th step.
            onTime += 1 * Time.fixedDeltaTime;
            if (onTime >= activationTime) {
                MoveSink();
            }
        }
        
        else
            MoveRaise();
	}
    
    protected override void ExitPlatform () {
        onTime = 0;
        base.ExitPlatform();
    }
}
