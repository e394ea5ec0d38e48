/*
 * Enemy contact that only takes effect while the player is airborne; it then bounces the player
 * with force 1.
 */
using UnityEngine;

public class JumpAttack : EnemyCollision
{
	protected override void HitTarget (Collider other)
	{
		if (PlayerBase.state == PlayerBase.State.Air)
		{
			// Call Enemy Base
			base.HitTarget (other);
			CharacterManager.ActiveCharacter().GetComponent<PlayerMovement>().ForceJump(1.0f, false);
		}
	}
}
