/*
 * Plays blinkSound at the main camera on each color change.
 */
using UnityEngine;

public class LabelColorBlinkSound : LabelColorBlink {

	public string blinkSound;

	protected override void SetLabelColor(){
		AudioController.Play(blinkSound, Camera.main.transform);
		base.SetLabelColor();
	}
}
