/*
 * Player version of Life. Hits are ignored while the player is dead or switching characters, and
 * life changes update the on-screen bar. Death records a death in the bestiary, marks the player
 * dead and notifies the switch and life managers. Respawn puts the player back in the air at the
 * checkpoint with full life.
 */
using UnityEngine;

public class LifePlayer : Life
{	
	public PlayerLifebar playerLifebar;
	public PlayerSwitch playerSwitch;
	public PlayerBase playerBase;
	public SlowTime slowTime;
	public LerpFOV lerpFOV;
	public LerpRotation lerpRot;
	
	public LifeManager lifeManager;
	
	/// <summary>
	/// The empty override leaves life unchanged on a level reset.
	/// </summary>
	protected override void ResetLevel ()
	{
	}

	public void CheckHit(Vector2 hitParams) {
		if (hitParams.y == 1) {
			CheckHit((int)hitParams.x, true);
		} else {
			CheckHit((int)hitParams.x, false);
		}
		
	}
	
	public override void CheckHit(int baseDamage, bool ignoreInvincible)
	{
		if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching || LifeManager.stateDead) {
			return;
		}
		
		base.CheckHit (baseDamage, ignoreInvincible);
	}
	
	public void Heal(int healStrength) {
		lifeCurrent = lifeCurrent + healStrength;
		if (lifeCurrent >= lifeMax) {
			lifeCurrent = lifeMax;
		}
		
		UpdateLifebar();
	}

	public void UpdateLifebar() {
		playerLifebar.UpdateLifebar(lifeCurrent, lifeMax);
	}
	
	public override void SetLife(int newLife)
	{
		// Unlike the base version, this has no upper clamp; for example, 15 with lifeMax 10 stays
		// 15 until Heal clamps it.
		lifeCurrent = newLife;
		UpdateLifebar();
	}
	
	public override void Die() {		
		CharacterManager.SetRespawnInvincible();
		
		Bestiary.AddDeath(CharacterManager.currentCharacterId);
		PlayerBase.state = PlayerBase.State.Dead;
		KillCharacter();
	}
	
	
	public override void Die(bool miniCheckpoint) {		
		// While respawn invincibility is set, this death is ignored entirely.
		if (CharacterManager.respawnInvincible == true) {
			return;
		}
		CharacterManager.ReturnTominiCheckpoint();
		
		Die();
	}
	
	public void KillCharacter() {
		
		print(name + " KillCharacter()");
		playerSwitch.SetAlive(false);
		
		lifeManager.CheckDeath();
	}
	
	public override void Respawn() {
		PlayerBase.SetState(PlayerBase.State.Air);
		playerSwitch.SetAlive(true);
		lifeCurrent = lifeMax;
		tempInvincible = false;
		invincTimeoutActive = false;
		try {
			sprite.color = Color.white;
		} catch (System.NullReferenceException) {
		}
		
		CharacterManager.ReturnToCheckpoint(false);
		
		UpdateLifebar();
	}
}
