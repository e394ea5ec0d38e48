/*
 * Drives one style button on the selection screen. On Start it checks whether styleId is among the
 * saved unlocked styles, then tints the sprites white if unlocked or gray and black if locked.
 * Clicks and hovers go to the StyleSelect component on the object named "SelectScreen", but only
 * for unlocked styles.
 */
using UnityEngine;

public class ButtonStyleSelect : MonoBehaviour {

	public int styleId;
	public bool isUnlocked;

	public UISprite spriteStyle;
	public UISprite spriteBackground;

	private UIImageButton uiImageButton;
	private UIButtonScale uiButtonScale;

	void Start() {
		uiImageButton = GetComponent<UIImageButton>();
		uiButtonScale = GetComponent<UIButtonScale>();
		StyleIsUnlocked();
		UpdatePortrait();
	}

	private void StyleIsUnlocked() {
		// The first match sets the flag and returns, so duplicate ids do no harm, and an empty
		// list leaves the style locked.
		foreach(int unlockId in SaveData.current.unlockedStyles) {
			if(unlockId == styleId) {
				isUnlocked = true;
				return;
			}
		}
		isUnlocked = false;
	}

	private void UpdatePortrait() {
		if(isUnlocked) {
			SetUnlocked();
		}
		else {
			SetLocked();
		}
	}

	private void SetLocked() {
		spriteBackground.color = Color.gray;
		spriteStyle.color = Color.black;
		// Copying the normal sprite into the hover slot removes the hover change on a locked
		// button.
		uiImageButton.hoverSprite = uiImageButton.normalSprite;
	}

	private void SetUnlocked() {
		spriteBackground.color = Color.white;
		spriteStyle.color = Color.white;
	}

	private void OnClick() {
		if(isUnlocked) {
			GameObject.Find("SelectScreen").GetComponent<StyleSelect>().SelectStyle(styleId);
			// The cyan tint marks the clicked style after the selection has been passed on.
			spriteBackground.color = Color.cyan;
			spriteStyle.color = Color.cyan;
		}
	}

	private void OnHover() {
		if(isUnlocked) {
			GameObject.Find("SelectScreen").GetComponent<StyleSelect>().UpdateStyleBox(styleId);
		}
	}

}
