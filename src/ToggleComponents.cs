/*
 * Pressing Q switches seven post-effect components on the same object on or off together, and the
 * camera sorts transparent objects in orthographic mode.
 */
using UnityEngine;

public class ToggleComponents : MonoBehaviour {
	/// <summary>
	/// Starts false, so the first Q press enables every effect.
	/// </summary>
	bool active = false;

	// Use this for initialization
	void Start () {
		camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Q)) {
			ToggleAllComponents();
		}
	}

	private void ToggleAllComponents () {
		active = !active;
		// All effects take the shared flag rather than flipping their own state, so they stay in
		// step.
		GetComponent<ContrastStretchEffect> ().enabled = active;
		GetComponent<Bloom> ().enabled = active;
		GetComponent<MotionBlur> ().enabled = active;
		GetComponent<Vignetting> ().enabled = active;
		GetComponent<Tonemapping> ().enabled = active;
		GetComponent<AntialiasingAsPostEffect> ().enabled = active;
		GetComponent<NoiseAndGrain> ().enabled = active;
	}
}
