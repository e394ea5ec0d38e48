using UnityEngine;

/// <summary>
/// Second half of the select screen: once CharacterSelect is done, fills
/// SaveData.current.activeStyles slot by slot, then loads the level through "loading".
/// </summary>
public class StyleSelect : MonoBehaviour {

	public UISprite[] styleSlots = new UISprite[3];
	public int currentlySetting;

	private int numberToSelect;

	public void SwitchToStyles () {
		PlayerData.ClearActiveStyles();
		currentlySetting = 0;
		// Slots are capped at three, and fewer if fewer styles are unlocked.
		numberToSelect = Mathf.Min(3, SaveData.current.unlockedStyles.Count);
		GetComponent<SelectScreenCameraControl>().MoveCameraToStyles();
	}

	public void SelectStyle (int styleId) {
		if (PlayerData.StyleIsActive(styleId)) {
			return;
		}
		SaveData.current.activeStyles[currentlySetting] = styleId;
		currentlySetting++;

		if (currentlySetting >= numberToSelect) {
			Application.LoadLevel("loading");
		}
	}

	public void UpdateStyleBox (int styleId) {
		if (currentlySetting < styleSlots.Length && styleSlots[currentlySetting] != null) {
			styleSlots[currentlySetting].spriteName = "style" + styleId;
		}
	}

	public void CancelSelection () {
		// Steps back one style, or back to the characters when none is picked.
		if (currentlySetting > 0) {
			currentlySetting--;
			SaveData.current.activeStyles[currentlySetting] = 999;
		} else {
			CharacterSelect characterSelect = GetComponent<CharacterSelect>();
			characterSelect.settingCharacters = true;
			characterSelect.CancelSelection();
			GetComponent<SelectScreenCameraControl>().MoveCameraToCharacters();
		}
	}
}
