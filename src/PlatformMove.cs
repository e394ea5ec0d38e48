/*
 * Moves a platform along a list of node transforms. Each FixedUpdate, GetNewTarget advances to the
 * next node once the platform is within 1 unit of the current target. The State setting decides
 * what happens at either end of the list. ActualMove then steps toward the target through the base
 * class, which also carries the player.
 */
using UnityEngine;

public class PlatformMove : PlatformMoveBase
{
	public Transform[] nodes;
	protected int currentNode;
	protected Transform target;
	protected bool finished;
	
	public float speed = 5f;
	
	public bool ascendingNodes = true;
	public State state = State.PingPong;
	
	protected override void Start ()
	{
		// Starting at index 1 sends the platform toward the second node first, so nodes needs at
		// least two entries.
		currentNode = 1;
		target = nodes[currentNode];
		base.Start();
	}
	
	protected override void ResetLevel()
	{
		currentNode = 1;
		target = nodes[currentNode];
		finished = false;
		ascendingNodes = true;
		base.ResetLevel();
	}
	
	protected override void FixedUpdate ()
	{
		if (platformIsOn)
		{
			if (!finished)
			{
				GetNewTarget(false);
			}
			CheckMove();
		}
		base.FixedUpdate();
	}
	
	protected virtual void CheckMove()
	{
		if (finished)
		{
			return;
		}
		ActualMove();
	}
	
	protected virtual void ActualMove()
	{
		MoveTowards(target, speed);
	}
	
	protected virtual void GetNewTarget(bool ignoreDist)
	{
		if (ignoreDist)
		{
			if (ascendingNodes)
			{
				target = nodes[currentNode];
			}else{
				// Descending uses the previous index; from node 0 that is the last node, as Loop wraps.
				target = nodes[(currentNode+nodes.Length-1) % nodes.Length];
			}
		}else{
			// Example: with 3 nodes under PingPong, reaching index 2 while ascending flips
			// direction and retargets index 1.
			if (Vector3.Distance(target.position, transform.position) <= 1)
			{
				//moving up nodes
				if (ascendingNodes)
				{
					if (currentNode < nodes.Length-1)
					{
						currentNode++;
					}else{
						// NoLoop and Triggered match no branch here, so currentNode stays at the
						// end and the platform holds at that node.
						if (state == State.End)
						{
							finished = true;
						}else if (state == State.PingPong)
						{
							ascendingNodes = false;
							currentNode--;
						}else if (state == State.Loop)
						{
							currentNode = 0;
						}
					}
				}else{ //moving down nodes
					if (currentNode > 0)
					{
						currentNode--;
					}else{
						if (state == State.End)
						{
							finished = true;
						}else if (state == State.PingPong)
						{
							ascendingNodes = true;
							currentNode++;
						}else if (state == State.Loop)
						{
							currentNode = nodes.Length-1;
						}
					}
				}
				target = nodes[currentNode];
			}
		}
	}
	
	public void MoveToNode(int nodeId)
	{
		// currentNode is left as it is. Once the platform gets within 1 unit of this target, the
		// next target comes from currentNode again.
		target = nodes[nodeId];
		finished = false;
	}
	
	public enum State
	{
		End,
		PingPong,
		NoLoop,
		Loop,
		Triggered
	}
}
