/*
 * Ship variant of the player animation. Each press of Jump that is not paused or frozen flips the
 * ship and plays a left or right shift sound. The flip is an iTween rotation about the local y
 * axis rather than a mirrored sprite.
 */
using UnityEngine;

public class PlayerAnimationShip : PlayerAnimation
{
	public float flipTime = 0.5f;
	public override void Update ()
	{
		if (!PauseGame.pauseDisable)
		{
			if (!PlayerBase.frozen)
			{
				if (cInput.GetButtonDown("Jump"))
				{
					Flip();
					// Flip has already toggled bIsFlipped, so the sound follows the new facing.
					if (!bIsFlipped)
					{
						AudioController.Play("shipShiftLR");
					}else{
						AudioController.Play("shipShiftRL");
					}
				}
			}
		}
		base.Update();
	}
	
	public override void FlipCharacter()
	{
		// The base Flip calls this before toggling bIsFlipped, so the flag still holds the old
		// facing here.
		if (bIsFlipped)
		{
			print("bIsFlipped");
			iTween.RotateTo(gameObject,iTween.Hash("y",0,"Time",flipTime,"islocal",true, "easetype", iTween.EaseType.easeOutBack));
		}else{
			print("!bIsFlipped");
			iTween.RotateTo(gameObject,iTween.Hash("y",180,"Time",flipTime,"islocal",true, "easetype", iTween.EaseType.easeOutBounce));
		}
	}
}
