using UnityEngine;

/// <summary>
/// Concrete CannonBase that adds no behaviour of its own.
/// </summary>
public class ActivatedCannon : CannonBase {
	
	// Update is called once per frame
	void Update () {
	
	}
}
