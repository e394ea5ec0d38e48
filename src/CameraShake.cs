using UnityEngine;

public class CameraShake : MonoBehaviour {
	
	Vector3 origPosition;
	Quaternion origRotation;
	
	public float shakeDecay;
	public float shakeIntensity;
	
	void Start () {

	}
	
	void Update () {
		if (shakeIntensity > 0) {
			transform.position = origPosition + Random.insideUnitSphere * shakeIntensity;
			transform.rotation = new Quaternion(
			origRotation.x + Random.Range(-shakeIntensity,shakeIntensity)*.2f, 
			origRotation.y + Random.Range(-shakeIntensity,shakeIntensity)*.2f, 
			origRotation.z + Random.Range(-shakeIntensity,shakeIntensity)*.2f, 
			origRotation.w + Random.Range(-shakeIntensity,shakeIntensity)*.2f);
			
			// Decay is per frame, so shake length depends on frame rate.
			shakeIntensity -= shakeDecay;
		}
	}
	
	public void Shake (float shakeStrength) {
		// The rest pose is captured when no shake is running, so a shake jitters around where the
		// camera is now.
		if (shakeIntensity <= 0) {
			origPosition = transform.position;
			origRotation = transform.rotation;
		}
		// Strength 50 gives intensity 0.05 falling by 0.005 per frame, about ten frames.
		shakeIntensity = shakeStrength / 1000;
		shakeDecay = ((100 - shakeStrength) / 10000);
	}
}
