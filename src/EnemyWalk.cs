/*
 * Walks an enemy sideways through EnemyBase's UpdateMove hook. It counts overlapping GroundCheck
 * triggers to decide whether it is grounded. When turning is set, an EnemyBarrier trigger flags a
 * turn that the next UpdateMove applies by reversing direction and flipping the sprite. Start, a
 * scene load, or the first spawn fill in toMove and the rigidbody.
 */
using UnityEngine;

public class EnemyWalk : EnemyBase {
	public float	speed = 2;
	public int		direction = -1;
	
	public	bool	turning;
	public	bool 	grounded;
	
	/// <summary>
	/// A count is used instead of a flag, so the enemy stays grounded across overlapping triggers.
	/// Entering A (1) and B (2) and then leaving A (1) still leaves it grounded.
	/// </summary>
	private	int 	groundCount = 0;
	
	public	string	stepAudio;
	private	int		stepFrame;
	
	public	Transform	toMove;
	
	void Start () {
		StartLevel();
	}
	
	void OnLevelWasLoaded () {
		StartLevel();
	}
	
	protected virtual void StartLevel () {
		if(toMove == null) {
			toMove = transform;
		}
		
		rigidbody = GetComponent<Rigidbody>();
	}
	
	protected override	void UpdateMove () {
		
		UpdateGrounded();
		
		if (turnAround) Turn();
		Move();
		
		// Plays the step sound once as the sprite reaches frame 1 while grounded.
		if(grounded && sprite.currFrame == 1 && stepFrame != 1) {
			AudioController.Play(stepAudio);
		}
		stepFrame = sprite.currFrame;
	}
	
	private	bool 	turnAround;
	
	private	Rigidbody	rigidbody;
	
	/// <summary>
	/// Zeroes the velocity so a reused pool instance carries no old momentum, and calls StartLevel
	/// first if the rigidbody is not yet cached.
	/// </summary>
	void OnSpawned () {
		if (rigidbody == null) {
			StartLevel();
		}
		
		rigidbody.velocity = Vector3.zero;
	}
	
	void UpdateGrounded () {
		if(groundCount > 0) {
			grounded = true;
		} else {
			grounded = false;
		}
	}
	
	void Turn () {
		print("Turn");
			direction *= -1;
			turnAround = false;
			
			sprite.FlipX();
	}
	
	void Move () {
		// With speed 2, direction -1 and a rate of 1, the enemy moves 2 units per second toward
		// negative local x.
		toMove.Translate(new Vector3(speed * direction * StyleManager.EnemyMovementRate() * Time.deltaTime, 0, 0));
	}
	
	void OnTriggerEnter ( Collider other ) {
		if (other.tag == "GroundCheck") {
			groundCount ++;
		} else if (turning && other.tag == "EnemyBarrier") {
			Debug.Log("Barrier!");
			// The turn is only flagged here and takes effect on the next UpdateMove.
			turnAround = true;
		}
	}
	
	void OnTriggerExit ( Collider other ) {
		if (other.tag == "GroundCheck") {
			groundCount --;
		}
	}
}
