/*
 * Turns one StyleObject on only while a chosen style is active. Each instance registers with
 * StyleManager at start, and subclasses change what turning on and off does.
 */
using UnityEngine;

public class StyleExclusive : MonoBehaviour {
	
	public StyleObject styleObject;
	public int styleId;
	
	private bool on;
	
	void Start(){
		StyleManager.styleExclusiveItems.Add(this);
	}
	
	public void ChangeStyle(int newStyleId){
		// A matching style always activates, even if already on; others deactivate only when it is
		// on.
		if(styleId == newStyleId){
			Activate ();
			on = true;
		} else if(on && styleId != newStyleId) {
			Deactivate ();
			on = false;
		}
	}
	
	protected virtual void Activate(){
		styleObject.Activate();
	}
	
	protected virtual void Deactivate(){
		styleObject.Deactivate();
	}
}
