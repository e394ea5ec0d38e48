/*
 * Bullet that counts hits on objects tagged bounceTag and optionally spawns an effect on each hit.
 * It destroys itself once the count reaches bounceLife.
 */
using UnityEngine;

public class BulletBounce : BulletBase 
{
	public int bounceLife;
	public int bounceCount;
	public string bounceTag = "Ground";
	public string bounceEffect = string.Empty;

	void Start () 
	{
	}

	/// <summary>
	/// Pooled bullets are reused, so the count restarts on every spawn.
	/// </summary>
	void OnSpawned()
	{
		bounceCount = 0;
	}

	void Update () 
	{
	
	}

	/// <summary>
	/// Scales the current velocity; for example, velocity 10 with speed 0.5 becomes 5.
	/// </summary>
	public override void SetSpeed(float speed)
	{
		rigidbody.velocity *= speed;
		base.SetSpeed(speed);
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.CompareTag(bounceTag))
		{
			bounceCount++;

			if(bounceEffect != string.Empty)
			{
				EffectManager.CreateEffect(bounceEffect, transform);
			}

			if(bounceCount >= bounceLife)
			{
				SelfDestruct();
			}
		}
	}
}
