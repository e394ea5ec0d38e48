/*
 * On spawn, asks EffectManager to shake the camera with shakeStrength, which it divides by 5.
 */
using UnityEngine;

public class EffectShakeCam : MonoBehaviour {
	public	float	shakeStrength;
	
	private void OnSpawned () {
		EffectManager.CameraShake(shakeStrength);
	}
}
