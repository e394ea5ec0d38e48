using UnityEngine;

/// <summary>
/// Relies on StyleObject's renderer toggling. Its own Start only runs StyleObject's.
/// </summary>
public class StyleObjectFlipSwitch : StyleObject {
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
