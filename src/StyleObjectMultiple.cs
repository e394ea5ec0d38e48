/*
 * Toggles the renderers of several objects together for one style.
 */
using UnityEngine;

public class StyleObjectMultiple : StyleObject {
	public GameObject[] objectRenderers;
	
	public override void Deactivate() {		
		// Each listed object must have a renderer.
		foreach(GameObject styleObject in objectRenderers)
		    styleObject.renderer.enabled = false;
	}
	
	public override void Activate() {
		foreach(GameObject styleObject in objectRenderers)
		    styleObject.renderer.enabled = true;
	}
}
