/*
 * Shows the current life count on this object's label.
 */
using UnityEngine;

public class SetNumberLives : MonoBehaviour {
	
	private UILabel livesLabel;
	
	// Use this for initialization
	void Awake () {
		livesLabel = GetComponent<UILabel>();
		livesLabel.text = "" + LifeManager.lives;
	}
	/// <summary>
	/// Refreshes each time the label is shown again, since lives may have changed while it was
	/// hidden.
	/// </summary>
	void OnEnable(){
		print("Set Lives");
		livesLabel.text = "" + LifeManager.lives;
	}
}
