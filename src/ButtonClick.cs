/*
 * Sends OnClick to this object when the named input button is pressed.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
	
	public string buttonName = string.Empty;
	
	void Update () {
		if (Input.GetButtonDown(buttonName)) {
			gameObject.SendMessage("OnClick");
		}
	}
}
