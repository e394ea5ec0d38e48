/*
 * Style controller that pushes its object along world z, swaps the styles at the far point, then
 * springs back to its start. Start records the start position before registering, each change
 * first stops any running tween, and MoveSprite's completion callback MoveSpriteBack does the swap
 * and the return.
 */
using UnityEngine;

public class StyleChangeTween : StyleChangeController {
	
	public iTween.EaseType easeIn = iTween.EaseType.easeInExpo;
	public iTween.EaseType easeOut = iTween.EaseType.spring;
		
	public int changeDistance = 5;
	
	Vector3 origLocation;
	Vector3 origRotation;
	
	protected override void Start(){
		// Recorded before any tween runs, so MoveSpriteBack always returns to this place.
		origLocation = transform.position;
		origRotation = transform.rotation.eulerAngles;	
		base.Start();
	}

	public override void ChangeStyle(int newStyleId){
		iTween.Stop(gameObject);
		base.ChangeStyle(newStyleId);
	}
	
	protected override void StartChange(){
		// Moves positive z by changeDistance, which is 5 units by default.
		MoveSprite("z", 1);
	}
	
	void MoveSprite(string direction, int dirMod){
		// The swap is done in MoveSpriteBack, called by name when this tween completes.
		iTween.MoveBy(gameObject, iTween.Hash(direction, dirMod * changeDistance, "space", Space.World, 
		                       						"Time", changeTime, "easeType", easeIn, "onComplete", "MoveSpriteBack"));
	}
	
	void MoveSpriteBack(){
		// The objects are swapped while the object is at its farthest point, before it moves back.
		ChangeActiveObjects();
	    iTween.MoveTo(gameObject, iTween.Hash("position", origLocation, "space", Space.World, 
		                        		      "Time", changeTime, "easeType", easeOut));
	}
}
