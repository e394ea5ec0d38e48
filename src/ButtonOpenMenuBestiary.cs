using UnityEngine;

/// <summary>
/// Ignores the click unless every alertPanel is active with alpha above 0.1, and an empty array
/// always passes. It then shows and hides without touching alpha, and finally displays bestiary
/// entry entryId.
/// </summary>
public class ButtonOpenMenuBestiary : ButtonOpenMenu {

	public int entryId;
	
	public BestiaryEntries bestiaryEntries;
	
	public UIPanel[] alertPanel;
	
	public override void OnClick () {
		for (int i = 0; i < alertPanel.Length; i++) {
			if (!alertPanel[i].gameObject.activeSelf || alertPanel[i].alpha <= .1f) {
				return;
			}
		}
		
		PauseGame.Pause(pauseGame);
		
		if (toShow != null) {
			toShow.SetActive(true);
		}
		
		if (toHide != null) {
			toHide.SetActive(false);			
		}
		
		if (select != null) {
			UICamera.selectedObject = select.gameObject;
		}
		
		bestiaryEntries.GetEntry(entryId);					
	}
}
