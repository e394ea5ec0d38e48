/*
 * Makes a companion sprite trail the player, easing toward a target on the side matching the
 * player's facing and flipping its own sprite when that facing changes.
 */
using UnityEngine;

public class RobitMovement : MonoBehaviour {
	tk2dSprite sprite;
	
	GameObject targetLeft;
	GameObject targetRight;
	Transform target;
	
	public float followSpeed;
	public PlayerAnimation playerAnimation;
	
	bool facingRight = true;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		targetLeft = GameObject.Find("RobitTargetLeft");
		targetRight = GameObject.Find("RobitTargetRight");
		target = targetRight.transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		// A mismatch between facingRight and the player's unflipped state means the player turned,
		// so the target swaps sides.
		if (!playerAnimation.IsFlipped() != facingRight) {
			if (facingRight == true) {
				target = targetLeft.transform;
			}
			else {
				target = targetRight.transform;
			}
			facingRight = !facingRight;
			flip();
		}
		
		moveToTarget();
	}
	
	void moveToTarget () {
		// Closes a deltaTime-times-followSpeed fraction of the gap each frame, so it slows as it
		// nears.
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * followSpeed);
	}
	
	void flip () {
		sprite.FlipX();
	}
}
