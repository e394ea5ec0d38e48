/*
 * Drives a bird that flees when startled, losing vertical speed each frame, then either relaunches
 * or sinks onto a Ground-tagged trigger and goes Idle. Start randomizes its speed and trigger
 * size; each move update checks for a startle, moves, rolls for a turn, then defers to the base
 * update.
 */
using UnityEngine;


public class CritterBirdLaning : CritterBase 
{
	public Vector3 startleVelocity;
	public Transform startleTrigger;
	
	private Vector3 currentVelocity;
	
	public float turnForce = 2f;
	public float turnChance = .05f;
	
	bool turning;
	bool landing;
	
	public float randomStartleForce = 3f;
	public float randomStartleRange = 1.25f;
	
	public float landingSpeed = 4f;
	
	protected override void Start() 
	{
		RandomizeStartleVelocity();
		RandomizeStartleRange();
	}
	
	protected virtual void RandomizeStartleVelocity() 
	{	
		if(randomStartleForce != 1) 
		{
			float diff = randomStartleForce-1;
			startleVelocity.x *= Random.Range (1-diff, 1+diff);
			startleVelocity.y *= Random.Range (randomStartleForce-diff, randomStartleForce+diff);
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
		CheckTurn(turnChance);
		if(turning)
			TurnForce();
		
		base.UpdateMove();
	}
	
	public override void Startle () 
	{
		Launch (1f);
		base.Startle();
	}
	
	
	
	
	public virtual void Launch(float launchPower) 
	{
		// The whole startleVelocity is copied, so launchPower does not change the result.
		currentVelocity = startleVelocity;
	}
	
	protected virtual void CheckTurn(float turnPercentage) 
	{
		// Random.Range(0f,.99f) returns a float, so the default .05 starts a turn on about five
		// percent of frames.
		if (turnPercentage > Random.Range (0f, .99f))
			StartTurn();
	}
	
	protected virtual void StartTurn () 
	{
		
	}
	
	protected virtual void TurnForce()
	{
		
	}
	
	protected virtual void MoveForce()
	{
		transform.Translate(currentVelocity*Time.deltaTime);
		
		if(landing)
			LandingForce();
		else
		{		
			FleeForce();
			CheckLanding();
		}
	}
	
	protected virtual void LandingForce()
	{
		// Landing lowers vertical speed steadily, so the bird sinks until it touches Ground.
		currentVelocity.y -= landingSpeed*Time.deltaTime;
	}
	
	protected virtual void CheckLanding()
	{
		// FleeForce multiplies y by .85 each frame, so 8 drops to 6.8, then 5.78, until it reaches
		// .1; then one roll in three lands and the other two relaunch.
		if(currentVelocity.y <= .1f) 
		{
			int landNo = Random.Range(0,3);
			if(landNo == 0)
				BeginLanding();
			else
				Launch(.5f);
		}
	}
	
	protected virtual void BeginLanding()
	{
		landing = true;
	}
	
	protected virtual void FleeForce()
	{
		currentVelocity.y *= .85f;
	}
	
	protected virtual void CheckLand() 
	{
		
	}
	
	protected virtual void Land() 
	{
		print ("BirdLand");
		landing = false;
		currentVelocity = Vector3.zero;
		state = State.Idle;
	}
	
	/// <summary>
	/// Only a landing bird reacts; other trigger contacts are just logged.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		print ("BirdCollide: " + other.name);
		if(landing && other.tag == "Ground")
			Land();
	}
}
