using UnityEngine;

/// <summary>
/// Relies on StyleObject's renderer toggling. Its own callbacks are empty.
/// </summary>
public class StyleObjectFlipSwitch : StyleObject {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
