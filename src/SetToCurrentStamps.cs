/*
 * Shows the player's saved stamp count on a label that other code can refresh.
 */
using UnityEngine;

public class SetToCurrentStamps : MonoBehaviour {
	
	/// <summary>
	/// Static so SetCorrectStamps can be called without an instance; it is set only once a Start
	/// has run.
	/// </summary>
	public static UILabel uiLabel;
	
	// Use this for initialization
	void Start () {
		uiLabel = GetComponent<UILabel>();
		SetCorrectStamps();
	}
	
	public static void SetCorrectStamps(){
		// "N0" formats with group separators and no decimals, so 12345 shows as 12,345 under an
		// English culture.
		uiLabel.text = SaveData.current.stamps.ToString("N0");
	}
}
