/*
 * Applies a named shade to the style visuals of the child objects at start. Start stores the shade
 * name in the shared static currentShade, collects one StyleShadeObject slot per child, applies
 * the shade for every active style the StyleManager requires, and one second later asks
 * StyleManager to update its planes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetStyleShade : MonoBehaviour {
	
	public string shadeName = string.Empty;
	public static string currentShade;
	
	private StyleShadeObject[] styleShadeObjects;

	void Start() {
		currentShade = shadeName;
		
		BuildStyleShadeObjects();
		CycleThroughStyles();
		Invoke("UpdateStyles", 1);
	}
	
	void UpdateStyles(){
		print("UpdateStyles");
		StyleManager.UpdatePlanes();
	}
	
	void BuildStyleShadeObjects(){
		// The array has one slot per child, so its indices match child indices; children without a
		// StyleShadeObject leave a null slot.
		styleShadeObjects = new StyleShadeObject[gameObject.transform.childCount];

		for (int i = 0; i < gameObject.transform.childCount; i++) {
			GameObject child = gameObject.transform.GetChild(i).gameObject;
			StyleShadeObject styleShadeObject = null;						
			styleShadeObject = child.GetComponent<StyleShadeObject>();
			if(styleShadeObject != null){
				styleShadeObjects[i] = styleShadeObject;						
				styleShadeObject = null;
			}
		}
	}
	
	void CycleThroughStyles(){				
		foreach(KeyValuePair<int, Style> entry in StyleManager.activeStyles){			
			// Only styles that StyleManager reports as required get their shade applied.
			if(StyleManager.RequiredStyle(entry.Key)){	
				SetChildTextures(entry.Value);
			}
		}
	}

	void SetChildTextures(Style style){
		foreach(StyleShadeObject styleShadeObject in styleShadeObjects){
			// Null slots from children without the component are skipped.
			if(styleShadeObject != null)
				styleShadeObject.SetShade(style, shadeName);
		}
	}
}
