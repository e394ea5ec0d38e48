/*
 * On spawn, plays the clip named spawnAudio at this object's position through AudioController.
 */
using UnityEngine;

public class EffectAudio : MonoBehaviour {
	public string spawnAudio;
	
	public virtual void OnSpawned () {
		AudioController.Play(spawnAudio, transform.position);
	}
}
