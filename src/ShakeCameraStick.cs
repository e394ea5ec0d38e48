using UnityEngine;

public class ShakeCameraStick : MonoBehaviour {
	
    public float shakePower = 8;
    public float shakeSpeed = 7f;

	void Update () {
		
		// These axis names must exist in the Input Manager, or GetAxis throws.
		float x = Input.GetAxis("Joy1 Axis 4");
		float y = Input.GetAxis("Joy1 Axis 5");
		
		// Stick values from -1 to 1 times shakePower give an offset of up to 8 degrees. Slerp
		// eases toward it at shakeSpeed per second.
		Quaternion rot = Quaternion.Euler(transform.rotation.x + y * shakePower, 
                                          transform.rotation.y + x * shakePower, 
                                          transform.rotation.z );
	
		transform.rotation = Quaternion.Slerp( transform.rotation, rot, Time.deltaTime * shakeSpeed);
	}
}
