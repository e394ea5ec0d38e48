/*
 * Fires pooled bullets on the configured button. Update skips input while dead, switching or
 * pause-disabled, and ticks down a cooldown. LaunchAttack spawns the bullet and an optional effect
 * from the left or right points, chosen by the animation's facing. It then starts the attack
 * animation and resets the cooldown.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
	public PlayerAnimation playerAnimation;
	
	public Transform bulletPointRight;
	public Transform bulletPointLeft;
	public Transform bulletEffectPointRight;
	public Transform bulletEffectPointLeft;
	
	public PlayerBase playerBase;
	
	public string attackSound = string.Empty;
	public string bulletName = string.Empty;
	public string effectName = string.Empty;
	
	public float attackDelay = 1;
	protected float delayCounter;
	
	public string button = "Attack";
	
	protected virtual void Start ()
	{
	
	}
	
	public virtual void Update ()
	{
		// Returning here also stops the cooldown from counting down while dead or switching.
		if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching)
		{
			return;
		}
		// Input is checked before the cooldown drops this frame, so a press lands only if the
		// cooldown was already at or below 0.
		if (cInput.GetButtonDown(button) && !PauseGame.pauseDisable)
		{
			CheckAttack();
		}
		
		if (delayCounter > 0)
		{
			delayCounter -= Time.deltaTime;
		}
	}
	
	protected virtual void CheckAttack()
	{
		LaunchAttack();
	}
	
	public virtual void UpdateAttack()
	{
		
	}
	
	protected virtual void LaunchAttack()
	{
		// An empty bulletName turns attacking off completely, with no effect and no cooldown.
		if (bulletName == string.Empty)
		{
			return;
		}
		if (delayCounter <= 0)
		{
			Transform bulletSpawn;
			Transform effectSpawn;
			// Flipped means facing left, so the left spawn points are used.
			if (playerAnimation.IsFlipped())
			{
				bulletSpawn = bulletPointLeft;
				effectSpawn = bulletEffectPointLeft;
			}else{
				bulletSpawn = bulletPointRight;
				effectSpawn = bulletEffectPointRight;
			}
			// Prefabs are looked up by name in the "Bullet" and "Effect" pools, and a missing name
			// fails the lookup.
			PoolManager.Pools["Bullet"].Spawn(PoolManager.Pools["Bullet"].prefabs[bulletName],
				bulletSpawn.position, bulletSpawn.rotation);
			if (effectName != string.Empty)
			{
				PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs[effectName],
					effectSpawn.position, effectSpawn.rotation);
			}
			
			playerAnimation.AttackAnimation();
			
			// Example: with attackDelay 1, the next shot is accepted once about one second of
			// unskipped Updates has passed.
			delayCounter = attackDelay;
		}
	}
}
