using UnityEngine;

public class ShakeCameraStick : MonoBehaviour {
	
    public float shakePower = 8;
    public float shakeSpeed = 7f;

	Vector3 origAngles;

	void Start () {
		origAngles = transform.eulerAngles;
	}

	void Update () {
		
		// These axis names must exist in the Input Manager, or GetAxis throws.
		float x = Input.GetAxis("Joy1 Axis 4");
		float y = Input.GetAxis("Joy1 Axis 5");
		
		// Stick values from -1 to 1 times shakePower give an offset of up to 8 degrees from the
		// starting angles. Slerp eases toward it at shakeSpeed per second.
		Quaternion rot = Quaternion.Euler(origAngles.x + y * shakePower, 
                                          origAngles.y + x * shakePower, 
                                          origAngles.z );
	
		transform.rotation = Quaternion.Slerp( transform.rotation, rot, Time.deltaTime * shakeSpeed);
	}
}
