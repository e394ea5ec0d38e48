/*
 * Shows its renderer only while its style is the current one. At start, a style StyleManager does
 * not require disables the whole object; otherwise the renderer is toggled.
 */
using UnityEngine;

public class StyleObject : MonoBehaviour {
	public int styleId;
	
	protected virtual void Start(){
		if(!StyleManager.RequiredStyle(styleId)){
			gameObject.SetActive(false);
		}
		if(StyleManager.currentStyle != styleId)
			Deactivate();
		else
			Activate();
	}
	
	public virtual void Deactivate() {
		renderer.enabled = false;
	}
	
	public virtual void Activate() {
		renderer.enabled = true;
	}
}
