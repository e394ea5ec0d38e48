/*
 * Infers whether the player is using a gamepad or keyboard and mouse. The result goes in the
 * static gamepad flag, and gamePadPub copies it on this instance. While checkInputs is on,
 * CheckGamepad and then CheckKeyboard run every other frame. Keyboard is checked second, so when
 * both detect input in one frame, keyboard wins. Loading a scene whose name contains "level" turns
 * checking off, and any other scene turns it back on.
 */
using UnityEngine;

public class DetectInput : MonoBehaviour {
	
	public static bool 	gamepad = true;
	public 		bool 	gamePadPub = true;
	public		bool	checkInputs = true;
	
	/// <summary>
	/// Frame counter whose even values trigger the checks. GetKeyDown is true only on the press
	/// frame, so a press on an odd count is not seen.
	/// </summary>
	private int i = 0;
	
	/// <summary>
	/// The "level" match is case-sensitive.
	/// </summary>
	void OnLevelWasLoaded () {
		if (Application.loadedLevelName.Contains("level")) {
			checkInputs = false;
		} else {
			checkInputs = true;
		}
	}
	
	void Update () {
		if (checkInputs) {
			#region Eh
			i++;
			if (i % 2 == 0) {
				CheckGamepad();
				CheckKeyboard();
			}
			#endregion
		}
	}
	
	/// <summary>
	/// Any press of joystick buttons 0 to 19 counts as gamepad input. A raw Horizontal or Vertical
	/// axis counts only when it is strictly between -1 and 1 and not zero, so the exact ±1 that
	/// key-driven raw axes report does not count.
	/// </summary>
	private void CheckGamepad () {
		if (Input.GetKeyDown(KeyCode.JoystickButton0) ||
			Input.GetKeyDown(KeyCode.JoystickButton1) ||
			Input.GetKeyDown(KeyCode.JoystickButton2) ||
			Input.GetKeyDown(KeyCode.JoystickButton3) ||
			Input.GetKeyDown(KeyCode.JoystickButton4) ||
			Input.GetKeyDown(KeyCode.JoystickButton5) ||
			Input.GetKeyDown(KeyCode.JoystickButton6) ||
			Input.GetKeyDown(KeyCode.JoystickButton7) ||
			Input.GetKeyDown(KeyCode.JoystickButton8) ||
			Input.GetKeyDown(KeyCode.JoystickButton9) ||
			Input.GetKeyDown(KeyCode.JoystickButton10) ||
			Input.GetKeyDown(KeyCode.JoystickButton11) ||
			Input.GetKeyDown(KeyCode.JoystickButton12) ||
			Input.GetKeyDown(KeyCode.JoystickButton13) ||
			Input.GetKeyDown(KeyCode.JoystickButton14) ||
			Input.GetKeyDown(KeyCode.JoystickButton15) ||
			Input.GetKeyDown(KeyCode.JoystickButton16) ||
			Input.GetKeyDown(KeyCode.JoystickButton17) ||
			Input.GetKeyDown(KeyCode.JoystickButton18) ||
			Input.GetKeyDown(KeyCode.JoystickButton19) ||
				(Input.GetAxisRaw("Horizontal") > 0 && Input.GetAxisRaw("Horizontal") < 1) ||
				(Input.GetAxisRaw("Horizontal") < 0 && Input.GetAxisRaw("Horizontal") > -1) ||
				(Input.GetAxisRaw("Vertical") > 0 && Input.GetAxisRaw("Vertical") < 1) ||
				(Input.GetAxisRaw("Vertical") < 0 && Input.GetAxisRaw("Vertical") > -1)) {
			
			gamepad = true;
			gamePadPub = true;
		}
	}
	
	/// <summary>
	/// Presses of letters A to Z, Space, Return, Escape, the arrow keys or mouse buttons 0 to 2
	/// switch the mode to keyboard.
	/// </summary>
	private void CheckKeyboard ()  {
		
		if (Input.GetKeyDown(KeyCode.A) ||
			Input.GetKeyDown(KeyCode.B) ||
			Input.GetKeyDown(KeyCode.C) ||
			Input.GetKeyDown(KeyCode.D) ||
			Input.GetKeyDown(KeyCode.E) ||
			Input.GetKeyDown(KeyCode.F) ||
			Input.GetKeyDown(KeyCode.G) ||
			Input.GetKeyDown(KeyCode.H) ||
			Input.GetKeyDown(KeyCode.I) ||
			Input.GetKeyDown(KeyCode.J) ||
			Input.GetKeyDown(KeyCode.K) ||
			Input.GetKeyDown(KeyCode.L) ||
			Input.GetKeyDown(KeyCode.M) ||
			Input.GetKeyDown(KeyCode.N) ||
			Input.GetKeyDown(KeyCode.O) ||
			Input.GetKeyDown(KeyCode.P) ||
			Input.GetKeyDown(KeyCode.Q) ||
			Input.GetKeyDown(KeyCode.R) ||
			Input.GetKeyDown(KeyCode.S) ||
			Input.GetKeyDown(KeyCode.T) ||
			Input.GetKeyDown(KeyCode.U) ||
			Input.GetKeyDown(KeyCode.V) ||
			Input.GetKeyDown(KeyCode.W) ||
			Input.GetKeyDown(KeyCode.X) ||
			Input.GetKeyDown(KeyCode.Y) ||
			Input.GetKeyDown(KeyCode.Z) ||
			Input.GetKeyDown(KeyCode.Space) ||
			Input.GetKeyDown(KeyCode.Return) ||
			Input.GetKeyDown(KeyCode.Escape) ||
			Input.GetKeyDown(KeyCode.UpArrow) ||
			Input.GetKeyDown(KeyCode.DownArrow) ||
			Input.GetKeyDown(KeyCode.LeftArrow) ||
			Input.GetKeyDown(KeyCode.RightArrow) ||
			Input.GetKeyDown(KeyCode.Mouse0) ||
			Input.GetKeyDown(KeyCode.Mouse1) ||
			Input.GetKeyDown(KeyCode.Mouse2)) {
			gamepad = false;
			gamePadPub = false;
		}
	}
}
