/*
 * On click, hides some button sprites and shows others by colour.
 */
using UnityEngine;

public class UIButtonBackgrounds : MonoBehaviour {
	
	public UISprite[] toHide;
	public UISprite[] toShow;
	
	void OnClick(){
		for (int spriteToHideId = 0; spriteToHideId < toHide.Length; spriteToHideId++)
			toHide[spriteToHideId].color = new Color(0, 0, 0, 0);
		
		for (int spriteToShowId = 0; spriteToShowId < toShow.Length; spriteToShowId++)
			toShow[spriteToShowId].color = Color.white;
	}
}
