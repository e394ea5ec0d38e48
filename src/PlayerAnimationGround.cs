/*
 * Picks the ground character's animation each frame from the shared PlayerBase state and the
 * horizontal and vertical input. It flips the sprite toward the input direction. Attack variants
 * of clips are played while the attack timer runs. Fall and attack counters delay the jump clip
 * and add the "Attack" suffix.
 */
using UnityEngine;

public class PlayerAnimationGround : PlayerAnimation
{
	public PlayerBase playerBase;
	
	public static float fSpeedCurX=0;
	public static float fallCounter;
	public float attackCounter;
	public float attackLength = 0.25f;
	
	public void Update()
	{
		// Animation stays unchanged while pauseDisable is set, including the frames counted down
		// after resuming.
		if (!PauseGame.pauseDisable)
		{
			if (PlayerBase.frozen)
			{
				AnimateFrozen();
			}else{
				// The WallRiding and Switching states have no case here; the wall clip comes only
				// from WallRiding.
				switch (PlayerBase.state){
				case PlayerBase.State.Ground:
					LowerFallCounter();
					UpdateFlip();
					AnimateGround();
					break;
				case PlayerBase.State.Crouch:
					UpdateFlip();
					AnimateCrouch();
					break;
				case PlayerBase.State.Air:
					UpdateFlip();
					AnimateAir();
					break;
				case PlayerBase.State.Ladder:
					UpdateFlip();
					AnimateLadder();
					break;
				case PlayerBase.State.Dead:
					AnimateDead();
					break;
				}
			}
		}
	}
	
	void UpdateFlip()
	{
		// The input is stored in a static field, so other code can read the latest horizontal
		// input.
		fSpeedCurX = cInput.GetAxis("Horizontal");
					
		if (fSpeedCurX > 0 && bIsFlipped)
		{
			Flip();
		}else if (fSpeedCurX < 0 && !bIsFlipped)
		{
			Flip();
		}
	}
	
	void AnimateGround()
	{
		if (cInput.GetAxis("Horizontal") != 0)
		{
			PlayAnimation("run");
		}else{
			PlayAnimation("idle");
		}
	}
	
	void AnimateCrouch()
	{
		PlayAnimation("crouch");
	}
	
	void AnimateFrozen()
	{
		PlayAnimation("frozen");
	}
	
	void AnimateAir()
	{
		// The counter grows by about 1 per frame at 60 fps, so the jump clip starts after about 10
		// frames (a sixth of a second) in the air.
		if (fallCounter < 10)
		{
			fallCounter += (60*Time.deltaTime);
		}else{
			PlayAnimation("jump");
		}
	}
	
	void AnimateLadder()
	{
		if (cInput.GetAxis("Vertical") != 0)
		{
			PlayAnimation("climb");
		}else{
			PlayAnimation("climbIdle");
		}
	}
	
	void AnimateDead()
	{
		// The death clip bypasses the attack suffix, so it always plays as "dead".
		if (!sprite.IsPlaying("dead"))
		{
			sprite.Play("dead");
		}
	}
	
	public override void Flip()
	{
		// Unlike the base Flip, this leaves the camera lead alone and does not retry on a missing
		// sprite.
		sprite.FlipX();
		PlayerBase.SetFacingRight(bIsFlipped);
		bIsFlipped = !bIsFlipped;
	}
	
	/// <summary>
	/// This hides the base PlayAnimation rather than overriding it, so calls made in this class get
	/// the attack suffix. Example: with attackCounter above 0, "run" plays as "runAttack". The
	/// timer drains only on frames that reach this method.
	/// </summary>
	public void PlayAnimation(string animation)
	{
		if (attackCounter > 0)
		{
			animation += "Attack";
			attackCounter -= (1 * Time.deltaTime);
		}
		if (!sprite.IsPlaying(animation))
		{
			sprite.Play(animation);
		}
	}
	
	public void WallRiding(bool wallLeft)
	{
		fallCounter = 0;
		PlayAnimation("wall");
		// Facing a left wall means bIsFlipped must be true, and facing a right wall means false.
		if (wallLeft && !bIsFlipped)
		{
			Flip ();
		}else if (!wallLeft && bIsFlipped){
			Flip ();
		}
	}
	
	void LowerFallCounter()
	{
		if (fallCounter > 0)
		{
			// Drops sharply so one ground frame clears the fall count, down to 0.
			fallCounter = Mathf.Max(0, fallCounter - (5000*Time.deltaTime));
		}
	}
	
	public override void AttackAnimation()
	{
		attackCounter = attackLength;
	}
	
	public void AttackCounter(float val)
	{
		attackCounter = val;
	}
	
	public void FallCounter (int val)
	{
		fallCounter = val;
	}
}
