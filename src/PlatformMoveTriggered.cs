/*
 * Moves a platform along its nodes one leg at a time, halting after each arrival until MoveToNext
 * is called. While neither waiting nor finished, CheckMove steps towards target at speed. Once
 * GetNewTarget finds the platform within one unit of target, it advances the node index by
 * direction and end mode, picks the new target, and sets waiting again.
 */
using UnityEngine;

public class PlatformMoveTriggered : PlatformMove {

    public bool waiting = true;
    
	protected override void CheckMove () {
        if (finished || waiting) return;
        ActualMove();
	}
    
    protected override void ActualMove () {
        MoveTowards(target, speed);
    }
    
    public void MoveToNext () {
        waiting = false;
    }
    
    /// <summary>
    /// With ignoreDist, the target is re-picked without advancing, and a descending platform aims
    /// at the node below currentNode.
    /// </summary>
    protected override void GetNewTarget (bool ignoreDist) {
        if (ignoreDist) {
            if (ascendingNodes) target = nodes[currentNode];
            else target = nodes[currentNode-1];
        }
            
        else if (Vector3.Distance(target.position, transform.position) <= 1) {
            if (ascendingNodes) {
                if (currentNode < nodes.Length-1)
                    currentNode++;
                else {
                    if (state == State.End)
                        finished = true;
                    else if (state == State.PingPong) {
                        // With three nodes under PingPong, reaching index 2 flips direction and
                        // drops the index to 1, so the next leg heads back to nodes[1].
                        ascendingNodes = false;
                        currentNode--;
                    }
                    else if (state == State.Loop)
                        currentNode = 0;
                }
            }
            
            else {
                if (currentNode > 0) 
                    currentNode--;
                else {
                    if (state == State.End) 
                        finished = true;
                    else if (state == State.PingPong) {
                        ascendingNodes = true;
                        currentNode++;
                    }
                    else if (state == State.Loop) 
                        currentNode = nodes.Length-1;
                }
            }
            
            target = nodes[currentNode];
            waiting = true;
        }
    }
}
