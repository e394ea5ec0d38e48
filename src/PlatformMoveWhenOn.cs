using UnityEngine;

public class PlatformMoveWhenOn : PlatformMove {

	public bool returnWhenInactive;
    public bool returning = true;

	protected override void CheckMove () {
        // Cleared every tick, so reaching an end never stops movement for good.
        finished = false;
        
        if (playerIsOn) {
            // returning starts true, so the first boarding sets an ascending target.
            if (returning) {
                ascendingNodes = true;
                GetNewTarget(true);
                returning = false;
            }

            ActualMove();
        }
        
        else if (returnWhenInactive) {
            // Reverse only once, when the player has just left.
            if (!returning) {
                ascendingNodes = false;
                returning = true;
                GetNewTarget(true);
            }
            
            ActualMove();
        }
	}
}
