/*
 * When the named cInput button is pressed, pauses the game as pauseGame says, shows and hides the
 * given objects and gives UI focus to select. Any of these three objects may be left unset.
 */
using UnityEngine;

public class OpenMenuAtDeath : MonoBehaviour {
	
	public string button;
	public bool pauseGame;
	
	public GameObject toShow;
	public GameObject toHide;
	
	public UIButton select;
	
	// Update is called once per frame
	void Update () {
		if (cInput.GetKeyDown(button)) {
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
		}
	}
}
