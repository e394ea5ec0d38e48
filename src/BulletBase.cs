/*
 * Base bullet holding a speed multiplier and an enemy flag; it destroys itself through its
 * SelfDestruct component.
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{
	public SelfDestruct selfDestruct;
	public bool enemyBullet = true;
	public float speedMod = 1f;

	public virtual void SetSpeed(float speed)
	{
		speedMod = speed;
	}

	public virtual void SelfDestruct()
	{
		selfDestruct.DestroyNow();
	}
}
