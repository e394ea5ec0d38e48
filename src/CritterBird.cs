/*
 * Moves a bird critter that, once startled, rises at a set vertical speed while gaining sideways
 * speed up to a cap, and switches itself off once no camera sees it. Start randomizes its facing,
 * speeds and trigger size before any movement.
 */
using UnityEngine;


public class CritterBird : CritterBase 
{
	public Transform startleTrigger;
	
	private Vector3 currentVelocity;
	public Vector3 startleVelocity = new Vector3(5f, 8f, 0f);
	
	public float xAccel = 5f;
	
	bool turning;
	bool landing;
	
	public float rotateSpeed = 10f;
	
	public float randomStartleForce = 3f;
	public float randomStartleRange = 1.25f;
	
	int direction = 1;
	
	protected override void Start() 
	{
		RandomizeStartle();
		RandomizeStartleRange();
	}
	
	protected virtual void RandomizeStartle() 
	{	
		// Random.Range(0,4) returns 0 to 3, so one time in four the bird faces -1; otherwise Flip
		// is sent.
		if(Random.Range(0,4) == 1)
			direction = -1;
		else
			SendMessage ("Flip");
		
		if(randomStartleForce != 1) 
		{
			float diff = randomStartleForce-1;
			startleVelocity.x *= Random.Range (1-diff, 1+diff);
			// With the default 3, diff is 2, so x and xAccel scale by a value in -1 to 3 and y by
			// a value in 1 to 5.
			startleVelocity.y *= Random.Range (randomStartleForce-diff, randomStartleForce+diff);
			xAccel *= Random.Range (1-diff, 1+diff);
		}
	}
	
	protected virtual void RandomizeStartleRange()
	{
		if(randomStartleRange != 1)
		{
			float diff = randomStartleRange-1;
			startleTrigger.localScale *= Random.Range (1-diff, 1+diff);
		}
	}
	
	
	protected override void UpdateMove () 
	{
		CheckStartle();
		MoveForce();
		CheckOutOfRange();
	}
	
	protected virtual void CheckOutOfRange()
	{
		if(!renderer.isVisible) 
		{
			renderer.enabled = false;
			state = State.Inactive;
		}
	}
	
	public override void Startle () 
	{
		Launch (1f);
		SendMessage ("Startled");
		base.Startle();
	}
	
	
	public virtual void Launch(float launchPower) 
	{
		currentVelocity.y = startleVelocity.y * launchPower;
	}
	
	protected virtual void MoveForce()
	{
		Vector3 newDir = currentVelocity;
		// Mirroring a copy keeps currentVelocity.x positive, so the cap check in FleeForce works
		// for either direction.
		if(direction == -1)
			newDir.x *= -1;
					   
		transform.Translate(newDir*Time.deltaTime);
		FleeForce();
	}
	
	protected virtual void FleeForce()
	{
		if(currentVelocity.x < startleVelocity.x)
			currentVelocity.x += xAccel*Time.deltaTime;
	}
	
}
