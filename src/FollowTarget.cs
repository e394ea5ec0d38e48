/*
 * Keeps this sprite trailing a followed sprite. Each frame it checks whether the followed sprite's
 * flip state disagrees with its own recorded facing; if so, it swaps to the opposite target point
 * and mirrors itself, then eases toward the current target.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {

	public tk2dSprite thisSprite;
	public tk2dSprite followingSprite;
	public GameObject targetLeft;
	public GameObject targetRight;
	Transform target;
	
	public float followSpeed;

	bool facingRight = true;

	// Use this for initialization
	void Start () {
		target = targetRight.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The two values match only when the followed sprite has just turned away from the side
		// recorded in facingRight.
		if (followingSprite.flippedX == facingRight){
			if (facingRight){
				target = targetLeft.transform;
			}
			else{
				target = targetRight.transform;
			}
			facingRight = !facingRight;
			flip();
		}
		moveToTarget();
	}
	
	private void moveToTarget(){
		// The lerp factor is deltaTime times followSpeed, so each frame closes that fraction of
		// the remaining gap.
		transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * followSpeed);
	}
	
	private void flip(){
		thisSprite.FlipX();
	}
}
