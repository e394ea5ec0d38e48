/*
 * Polls StyleManager.currentStyle every frame. On a change, it fades the GUITexture's alpha from 1
 * to 0, swaps in planeTextures at the new style index, then fades back to 1. The grey tint stays
 * at 0.5 throughout.
 */
using UnityEngine;
using System.Collections;

public class BgChange : MonoBehaviour {
	
	public bool 	active 		= true;
	
	Color 			colorOn 	= new Color(1f,1f,1f,1f);
	
	private int 		styleCurrent;
	private GUITexture 	guiTexture;
	
	public Texture[] 	planeTextures;
	
	void Start () {
		guiTexture = GetComponent<GUITexture>();
	}
	
	void Update () {
		if (styleCurrent != StyleManager.currentStyle ) {
			StartChange();
		}
		
	}
	
	void StartChange () {
		styleCurrent = StyleManager.currentStyle;		
		StartCoroutine( FadeTo(1f) ); 
	}
	
	IEnumerator FadeTo(float aTime) {     
        // aTime is the fade length in seconds. Each frame advances t by deltaTime / aTime, so a
        // value of 1 gives a one-second fade each way.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/aTime) {     
			Color newColor = new Color(0.5f,0.5f,0.5f,Mathf.Lerp(1f, 0f, t));
            guiTexture.color = newColor;
            yield return null;     
        }     
		
		guiTexture.texture = planeTextures[styleCurrent];
		
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/aTime) {     
			Color newColor = new Color(.5f,.5f,.5f,Mathf.Lerp(0f, 1f, t));
            guiTexture.color = newColor;
            yield return null;     
        }     
                
    }  
}
