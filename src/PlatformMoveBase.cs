/*
 * Adds movement to PlatformBase. MoveTowards steps the platform toward a point at a speed scaled
 * by the global platform movement rate and frame time. While the player is on the platform, the
 * same displacement is applied to the active character so it rides along.
 */
using UnityEngine;

public class PlatformMoveBase : PlatformBase
{
	public bool movePlayerWith = true;
	public bool magnetized = true;
	
	Vector3 lastPosition;
	
	protected virtual void Start ()
	{
		lastPosition = transform.position;
		base.Start();
	}
	
	protected virtual void ResetLevel()
	{
		base.ResetLevel();
	}
	
	protected override void FixedUpdate ()
	{
		base.FixedUpdate();
	}
	
	protected void MoveTowards(Vector3 target, float speed)
	{
		lastPosition = transform.position;
		// The step size is speed × StyleManager.platformMovementRate × deltaTime, and MoveTowards
		// never overshoots the target.
		transform.position = Vector3.MoveTowards(transform.position, target, speed*StyleManager.platformMovementRate*Time.deltaTime);
		if (playerIsOn)
		{
			Vector3 posChange = (transform.position-lastPosition);
			// When not magnetized, downward motion is not passed to the player, so the platform
			// drops out from under them.
			if (!magnetized && posChange.y < 0)
			{
				posChange.y = 0;
			}
			CharacterManager.ActiveCharacter().transform.Translate(posChange);
		}
	}
	
	protected void MoveTowards(Transform target, float speed)
	{
		MoveTowards(target.position, speed);
	}
}
