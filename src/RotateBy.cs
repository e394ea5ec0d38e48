/*
 * Spins the object at rotateSpeed degrees per second for rotateTime seconds after StartRotation.
 */
using UnityEngine;

public class RotateBy : MonoBehaviour {

	public Vector3 rotateSpeed;
	public float rotateTime;
	private bool rotation = false;
	
	void Update () {
		if(!rotation) return;
		
		gameObject.transform.Rotate(rotateSpeed*Time.deltaTime);
	}
	
	public void StartRotation()
	{
		rotation = true;
		Invoke("StopRotation", rotateTime);
	}
	
	private void StopRotation()
	{
		rotation = false;
	}
}
