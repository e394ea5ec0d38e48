/*
 * Plays the named click or hover sound through AudioController at soundLoc. A null name skips that
 * sound.
 */
using UnityEngine;

public class ButtonsSoundsAtLoc : MonoBehaviour {

	public string hoverAudio;
	public string clickAudio;
	public Transform soundLoc;

	void OnClick() {
		if(clickAudio != null)
			AudioController.Play(clickAudio, soundLoc);
	}

	void OnHover() {
		if(hoverAudio != null)
			AudioController.Play(hoverAudio, soundLoc);
	}

}
