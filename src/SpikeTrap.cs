/*
 * Runs a spike trap: a warning animation, then spikes that cause damage for a set time.
 */
using UnityEngine;

public class SpikeTrap : MonoBehaviour {
	public tk2dAnimatedSprite sprite;
	public GameObject spikeDamage;

	public string prespikeClip;
	public string spikeClip;
	public string despikeClip;
	public float onTime = 3;
	
	public void SpikesOn(){
		sprite.Play(spikeClip);
		spikeDamage.SetActive(true);
		// SpikesOff runs onTime seconds later, three by default, playing the retract clip and
		// disabling the damage object.
		Invoke("SpikesOff", onTime);
	}
	
	private void SpikesOff(){
		sprite.Play(despikeClip);
		spikeDamage.SetActive(false);
	}
	
	public void PrefireAnimation(){
		sprite.Play(prespikeClip);
	}
}
