/*
 * Applies this platform's speed multiplier to the player while on it, and restores 1 on exit.
 */
using UnityEngine;

public class PlatformSpeedMod : PlatformBase {

	public float speedMod;

    protected override void ExitPlatform () {
        PlayerMovement.speedMod = 1;
        base.ExitPlatform();
    }
    
    protected override void SetPlayerOn () {
        PlayerMovement.speedMod = speedMod;
        base.SetPlayerOn();
    }
}
