/*
 * Style controller that flips its sprites instead of waiting a fixed time.
 */
using UnityEngine;

public class StyleChangeFlip : StyleChangeController {
	
	public string axis = "x";
	
	public override void ChangeStyle(int newStyleId){
		// Stops any iTween running on this object, so a new change does not overlap the last one.
		iTween.Stop(gameObject);
		base.ChangeStyle(newStyleId);
	}
	
	protected override void StartChange(){
		RotateSprites();
	}
	
	void RotateSprites(){
		// Every entry in styleObjects must be a StyleObjectsFlip; any other type throws
		// InvalidCastException here.
		foreach(StyleObjectsFlip childObject in styleObjects){
			childObject.RotateSprite(newStyleId);
		}
	}
}
