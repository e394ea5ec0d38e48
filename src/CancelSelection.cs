/*
 * Each frame, when the cInput button keyName is pressed, steps back in character selection while
 * that is active, and otherwise in style selection.
 */
using UnityEngine;

public class CancelSelection : MonoBehaviour {

	public string keyName;
	public CharacterSelect characterSelect;
	public StyleSelect styleSelect;

	void Update() {
		if(KeyPressed()) {
			if(characterSelect.settingCharacters) {
				characterSelect.CancelSelection();
			}
			else {
				styleSelect.CancelSelection();
			}
		}
	}

	private bool KeyPressed() {
		return cInput.GetButtonDown(keyName);
	}
}
