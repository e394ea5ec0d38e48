using UnityEngine;

public class PlatformAccelMod : PlatformBase 
{
    // Changes the acceleration speed as well as decceleration rates

	public float accelMod = 0.05f;
	public float deccelMod = 0.96f;

	protected override void ExitPlatform()
	{
		// The modifiers are static and shared, so 1 restores normal acceleration and deceleration
		// on exit.
		PlayerMovement.accelMod = 1f;
		PlayerMovement.deccelMod = 1f;

		base.ExitPlatform();
	}

	protected override void SetPlayerOn()
	{
		PlayerMovement.accelMod = accelMod;
		PlayerMovement.deccelMod = deccelMod;

		base.SetPlayerOn();
	}
}
