using UnityEngine;

/// <summary>
/// When activated, switches the Style Manager to a new style, based on the 'styleId' (0 is the default DLC-less style)
/// </summary>

public class ButtonChangeStyle : MonoBehaviour {
	
	public int styleId;
		
	/// <summary>
	/// NGUI sends OnClick; styleId goes to StyleManager as is, and BgChange picks its texture by
	/// it.
	/// </summary>
	void OnClick () {			
		StyleManager.SetStyle(styleId);
	}
}
