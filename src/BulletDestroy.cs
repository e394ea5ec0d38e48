/*
 * Spawns the optional destruct effect at the bullet, then returns the bullet to the Bullet pool.
 */
using UnityEngine;

public class BulletDestroy : MonoBehaviour
{
	public string destructEffect = string.Empty;

	public void Destroy()
	{
		if(destructEffect != string.Empty)
			EffectManager.CreateEffect(destructEffect, transform);
		
		PoolManager.Pools["Bullet"].Despawn(transform);
	}
}
