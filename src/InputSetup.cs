using UnityEngine;

public class InputSetup : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// At 99 the axes reach full value and return to zero almost instantly.
		cInput.SetAxisGravity("Horizontal", 99f);
		cInput.SetAxisGravity("Vertical", 99f);
		cInput.SetAxisSensitivity("Horizontal", 99f);
		cInput.SetAxisSensitivity("Vertical", 99f);
	}

}
