/*
 * After a scene loads, shows "Continue" on the label if save data was loaded.
 */
using UnityEngine;

public class SetContinueLabel : MonoBehaviour {
	
	public UILabel label;
	
	void OnLevelWasLoaded(){
		if(SaveLoad.dataLoaded){
			label.text = "Continue";
		}
	}
}
