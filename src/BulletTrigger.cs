/*
 * Trigger relay that forwards speed changes to its bullet. It destroys a non-enemy bullet when it
 * touches an object tagged BulletEnemy.
 */
using UnityEngine;

public class BulletTrigger : MonoBehaviour
{
	public BulletBase bulletBase;

	public void ChangeSpeed(float speedMod)
	{
		bulletBase.SetSpeed(speedMod);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("BulletEnemy"))
		{
			if(!bulletBase.enemyBullet)
				bulletBase.SelfDestruct();
		}
	}
}
