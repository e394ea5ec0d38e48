/*
 * Spawns a footstep effect from the pool when the run animation reaches one of the frames listed
 * in steps, and counts the step for milestones. It also plays the jump sound on request.
 */
using UnityEngine;

public class PlayerEffects : MonoBehaviour
{
	tk2dAnimatedSprite sprite;
	Transform stepPoint;
	public int[] steps = new int[2];
	public string platformType;
	public string stepEffect;
	public string audioJump;
	int lastStepFrame;
	
	void Start ()
	{
		stepPoint = transform.FindChild("stepPoint").transform;
		sprite = GetComponent<tk2dAnimatedSprite>();
	}
	
	void Update ()
	{
		if (sprite.CurrentClip.name == "run")
		{
			StepEffect();
		}
	}
	
	void StepEffect()
	{
		int frame = sprite.currFrame;
		// This guard keeps a step frame held over several Updates from spawning more than once.
		if (frame == lastStepFrame){return;}
		for (int s = 0; s < steps.Length; s++)
		{
			if(frame == steps[s])
			{
				lastStepFrame = frame;
				// The prefab key joins stepEffect and platformType, so "step" and "Stone" would
				// look up "stepStone".
				PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs[stepEffect+platformType],
					stepPoint.position, stepPoint.rotation);
				// Pushing s past the end stops the loop after the first match.
				s+=100;
				MilestoneManager.MilestoneCheckSteps();
			}
		}
	}
	
	public void PlayJump()
	{
		AudioController.Play(audioJump);
	}
}
