/*
 * Quits the application on OnClick. Unity ignores this call in the editor.
 */
using UnityEngine;

public class ButtonQuit : MonoBehaviour {
	
	void OnClick () {
		Application.Quit();
	}
}
