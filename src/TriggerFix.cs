using UnityEngine;

/// <summary>
/// Start and Update are both empty, so attaching this component adds no behaviour.
/// </summary>
public class TriggerFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
