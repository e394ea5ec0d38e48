/*
 * On each enable, sets world rotation to a random Z tilt within ±rotationRange degrees, zeroing X
 * and Y.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour 
{
	public float rotationRange = 25;
	// Use this for initialization
	void OnEnable () 
    {
        transform.rotation = Quaternion.Euler( new Vector3( 0, 0, Random.Range( -rotationRange, rotationRange ) ) );
	}

}
