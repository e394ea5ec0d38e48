/*
 * Activates and deactivates a list of child StyleObjects along with its own renderer.
 */
using UnityEngine;

public class StyleObjectWithChildren : StyleObject {

	public StyleObject[] childrenObjects;
	
	public override void Activate() {
		// Children switch before this object's own renderer.
		foreach(StyleObject childObject in childrenObjects){
			childObject.Activate();
		}
		base.Activate();
	}
	
	public override void Deactivate() {
		foreach(StyleObject childObject in childrenObjects){
			childObject.Deactivate();
		}
		base.Deactivate();
	}
}
