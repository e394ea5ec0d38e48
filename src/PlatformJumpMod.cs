using UnityEngine;

public class PlatformJumpMod : PlatformBase
{
    // Changes the jump velocity as well as times

    public float jumpMod = 2f;
	
	protected override void ExitPlatform()
	{
		// The value is static and shared, so exiting restores the normal multiplier of 1.
		PlayerMovement.jumpMod = 1f;

        base.ExitPlatform();
	}

	protected override void SetPlayerOn()
	{
		PlayerMovement.jumpMod = jumpMod;

		base.SetPlayerOn();
	}
}
