/*
 * Passes a click on to the assigned UIInputManager's Toggle.
 */
using UnityEngine;

public class ButtonToggleKeymapping : MonoBehaviour {

	public UIInputManager inputManager;

	void OnClick() {
		inputManager.Toggle();
	}

}
