/*
 * Moves several MoveTo items to their ends while its style is active and back otherwise.
 */
using UnityEngine;

public class StyleExclusiveGOMove : StyleExclusive {
	
	public MoveTo[] moveTo;
	
	protected override void Activate(){
		foreach(MoveTo moveToItem in moveTo)
		{
			moveToItem.MoveToEnd();
		}
	}
	
	protected override void Deactivate(){
		foreach(MoveTo moveToItem in moveTo)
		{
			moveToItem.MoveToStart();
		}
	}
}
