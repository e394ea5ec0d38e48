using UnityEngine;

/// <summary>
/// The robit buddy's life: it starts with the life it is summoned with, and leaves when it dies.
/// </summary>
public class LifeFollower : Life {

	public override void SetLife (int newLife) {
		if (newLife > lifeMax) {
			lifeMax = newLife;
		}
		base.SetLife(newLife);
	}

	public override void Die () {
		EffectManager.CreateEffect(deathEffect, effectPoint);
		gameObject.SetActive(false);
	}
}
