/*
 * Registers the game's named input actions with cInput in Awake, so they exist before any Start or
 * Update reads them. Each action pairs a keyboard key with a gamepad button, and the two axes are
 * built from the arrow-key actions, with the negative direction named first.
 */
using UnityEngine;

public class InputSetup : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The actions the game reads by name: a keyboard key, then a gamepad button.
		cInput.SetKey("Jump", "Space", "JoystickButton0");
		cInput.SetKey("Attack", "X", "JoystickButton2");
		// The four direction actions have no gamepad button.
		cInput.SetKey("left", "LeftArrow", "None");
		cInput.SetKey("right", "RightArrow", "None");
		cInput.SetKey("up", "UpArrow", "None");
		cInput.SetKey("down", "DownArrow", "None");
		cInput.SetKey("Prev Char", "A", "JoystickButton4");
		cInput.SetKey("Next Char", "S", "JoystickButton5");
		cInput.SetKey("Prev Style", "Q", "JoystickButton6");
		cInput.SetKey("Next Style", "W", "JoystickButton7");
		cInput.SetKey("Pause", "Escape", "JoystickButton9");
		cInput.SetAxis("Horizontal", "left", "right");
		cInput.SetAxis("Vertical", "down", "up");
		cInput.SetAxisGravity("Horizontal", 99f);
		cInput.SetAxisGravity("Vertical", 99f);
		cInput.SetAxisSensitivity("Horizontal", 99f);
		cInput.SetAxisSensitivity("Vertical", 99f);
	}

}
