using UnityEngine;

/// <summary>
/// An organ of the organ boss: its death counts through BossControllerOrgan.KillOrgan.
/// </summary>
public class LifeEnemyOrgan : Life {

	public BossControllerOrgan bossController;

	public override void Die () {
		base.Die();
		bossController.KillOrgan();
	}
}
