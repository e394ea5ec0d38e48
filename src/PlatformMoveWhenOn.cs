/*
 * Moves the platform only while the player is on it. With returnWhenInactive, it otherwise runs
 * back down the nodes, and returning ensures each direction switch retargets once, not every tick.
 */
using UnityEngine;

public class PlatformMoveWhenOn : PlatformMove {

	public bool returnWhenInactive;
    public bool returning;

	protected override void ResetLevel () {
		returning = false;
		base.ResetLevel();
	}

	protected override void CheckMove () {
        // Cleared every call so reaching an end node never leaves this platform stopped.
        finished = false;
        
        if (playerIsOn) {
            // After a return, boarding heads up the nodes again.
            if (returning) {
                ascendingNodes = true;
                GetNewTarget(true);
                returning = false;
            }

            ActualMove();
        }
        
        else if (returnWhenInactive) {
            if (!returning) {
                ascendingNodes = false;
                returning = true;
                GetNewTarget(true);
            }
            
            ActualMove();
        }
	}
}
