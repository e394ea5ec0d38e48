/*
 * Moves an object to its end point when its style activates and back when deactivated.
 */
using UnityEngine;

public class StyleObjectMoveTo : StyleObject {
	
	public MoveTo moveTo;
	
	public override void Activate(){
		moveTo.MoveToEnd();
	}
	
	public override void Deactivate(){
		print("ObjectMoveTo.Dea");
		moveTo.MoveToStart();
	}
}
