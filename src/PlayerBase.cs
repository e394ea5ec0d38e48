/*
 * Holds the player's shared movement state in static fields that the animation, attack and
 * platform scripts read. Each frame, unless dead or switching, it handles freeze recovery. It sets
 * Ground when grounded and switches to Air after a run of ungrounded frames. It then lets the
 * attack component update.
 */
using UnityEngine;

public class PlayerBase : MonoBehaviour
{
	public static State state = State.Air;
	
	public static bool facingRight = true;
	
	PlayerMovement playerMovement;
	PlayerAnimation playerAnimation;
	PlayerAttack playerAttack;
	PlayerEffects playerEffects;
	Life playerLife;
	CharacterController controller;
	
	public static bool grounded;
	public static int airCounter;
	
	public static int ignorePlatId;
	
	public static bool frozen;
	public static float frozenCounter;
	
	void Start ()
	{
		playerMovement = GetComponent<PlayerMovement>();
		playerAnimation = GetComponent<PlayerAnimation>();
		playerAttack = GetComponent<PlayerAttack>();
		playerEffects = GetComponent<PlayerEffects>();
		controller = GetComponent<CharacterController>();
		playerLife = GetComponent<Life>();
	}
	
	void Update ()
	{
		// Dead and Switching skip freeze recovery and all state changes.
		if (state == State.Dead || state == State.Switching)
		{
			return;
		}
		
		IsGrounded();
		
		if (frozen)
		{
			Unfreeze();
		}
		
		// Being grounded forces Ground each frame, whatever the earlier state was.
		if (grounded)
		{
			SetState(State.Ground);
		}else if (!grounded && state == State.Ground){
			airCounter++;
			if (airCounter >= 6)
			{
				SetState(State.Air);
				airCounter = 0;
			}
		}
		
		playerAttack.UpdateAttack();
	}
	
	public virtual void Unfreeze ()
	{
		frozenCounter -= (1*Time.deltaTime);
		// Each press flips the character and takes 0.5 s off the freeze. Example: Freeze(2) ends
		// after four presses even with no time passing.
		if (cInput.GetButtonDown("Attack") || cInput.GetButtonDown("Jump")
			|| cInput.GetButtonDown("left") || cInput.GetButtonDown("right"))
		{
			playerAnimation.Flip();
			frozenCounter-=0.5f;
		}
		if (frozenCounter <= 0)
		{
			frozen = false;
			frozenCounter = 0;
		}
	}
	
	public static void IgnorePlat(int platId)
	{
		ignorePlatId = platId;
	}
	
	public static void ReenablePlat()
	{
		// 0 serves as the "no platform ignored" value.
		ignorePlatId = 0;
	}
	
	public static void Freeze(float freezeTime)
	{
		frozenCounter = freezeTime;
		frozen = true;
	}
	
	public static void SetState (State newState)
	{
		state = newState;
	}
	
	bool IsGrounded()
	{
		// The ray runs 1.1 units straight down from the pivot.
		return Physics.Raycast(transform.position, -Vector3.up, 1.1f);
	}
	
	public static void SetFacingRight (bool setBool)
	{
		facingRight = setBool;
	}
	
	public static bool GetFacingRight ()
	{
		return facingRight;
	}
	
	public PlayerEffects GetPlayerAudio ()
	{
		return playerEffects;
	}
	
	public enum State
	{
		Ground,
		Air,
		Ladder,
		Crouch,
		WallRiding,
		Dead,
		Switching
	}
}
