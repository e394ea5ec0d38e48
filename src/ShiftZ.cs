using UnityEngine;

public class ShiftZ : MonoBehaviour {

	void Awake () {
		Shift();
	}

	void OnSpawned () {
		Shift();
	}

	void Shift () {
		// Offsets add up: each pool respawn shifts z again by up to ±0.1.
		transform.position += new Vector3(0, 0, Random.Range(-.1f, .1f));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
