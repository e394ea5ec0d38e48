/*
 * Resets and replays the sprite animation each time this object is enabled.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour {
	
	public tk2dAnimatedSprite sprite;

	void OnEnable () {
        sprite.StopAndResetFrame();
		sprite.Play();
	}
}
