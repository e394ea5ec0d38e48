/*
 * Base for objects that swap their StyleObjects to a new style. Start registers the controller
 * with StyleManager, ChangeStyle stores the target id and calls StartChange, and the default
 * StartChange waits changeTime before swapping. Subclasses override StartChange to animate first
 * and call ChangeActiveObjects when ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class StyleChangeController : MonoBehaviour {
	
	public float changeTime = 0.25f;
	
	protected int styleId;
	protected int newStyleId;

	/// <summary>
	/// StyleObjects add themselves to this list when they pick this controller as parent.
	/// </summary>
	public List<StyleObjects> styleObjects = new List<StyleObjects>();
	
	protected virtual void Start(){
		StyleManager.styleChangeControllers.Add(this);
	}
	
	public virtual void ChangeStyle(int newStyleId){
		this.newStyleId = newStyleId;
		StartChange();
	}
	
	protected virtual void StartChange(){
		// With changeTime 0.25, the swap happens a quarter second later.
		Invoke("ChangeActiveObjects", changeTime);
	}
	
	protected void ChangeActiveObjects(){
		foreach(StyleObjects styleObject in styleObjects){
			styleObject.ChangeActiveObject(newStyleId);
		}
	}
}
