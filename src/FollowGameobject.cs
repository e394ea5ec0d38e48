using UnityEngine;

// This script will set the current objects position to the position of a
// previously specified gameobject.

public class FollowGameobject : MonoBehaviour
{	
	public GameObject following;
	public float dampTime = 0.2f;
	
	// Pass the gameobject here
	public void SetTarget(GameObject go)
	{
		following = go;
	}

	// Update is called once per frame
	void Update () {
		// Moves dampTime of the remaining gap each frame, e.g. 0.2 moves 2 of 10 units.
		transform.position = Vector3.Lerp (transform.position, following.transform.position, 
			dampTime);
	}
}
