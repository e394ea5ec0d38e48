/*
 * A platform that moves toward its bottom node while the player stands on it and back to its top
 * node once they leave. Setting sinkDown to false swaps the two directions, and raising uses its
 * own speed.
 */
using UnityEngine;

public class PlatformSink : PlatformMoveBase
{
	public Transform nodeHeightTop;
	public Transform nodeHeightBottom;
	public float sinkSpeed = 5f;
	public float raiseSpeed = 10f;
	public bool sinkDown = true;
	
	protected override void Start ()
	{
		base.Start();
	}
	
	protected override void ResetLevel()
	{
		base.ResetLevel();
	}
	
	protected override void FixedUpdate ()
	{
		// base.FixedUpdate is not called, so the player check is run directly here. Nothing moves
		// while platformIsOn is false.
		if (platformIsOn)
		{
			CheckIfPlayerOn();
			if (playerIsOn)
			{
				MoveSink();
			}else{
				MoveRaise();
			}
		}
	}
	
	protected void MoveSink ()
	{
		if (sinkDown)
		{
			// Only the y positions are compared to stop the motion, but MoveTowards heads for the
			// node's full position.
			if (transform.position.y > nodeHeightBottom.position.y)
			{
				MoveTowards(nodeHeightBottom, sinkSpeed);
			}
		}else{
			if (transform.position.y < nodeHeightTop.position.y)
			{
				MoveTowards(nodeHeightTop, sinkSpeed);
			}
		}
	}
	
	protected void MoveRaise ()
	{
		if (sinkDown)
		{
			if (transform.position.y < nodeHeightTop.position.y)
			{
				MoveTowards(nodeHeightTop, raiseSpeed);
			}
		}else{
			if (transform.position.y > nodeHeightBottom.position.y)
			{
				MoveTowards(nodeHeightBottom, raiseSpeed);
			}
		}
	}
}
