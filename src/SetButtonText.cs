/*
 * Replaces its label's text once at start with AlertManager's version.
 */
using UnityEngine;

public class SetButtonText : MonoBehaviour {
	
	private UILabel label;
	
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
		label.text = AlertManager.ButtonText(label.text);
	}
}
