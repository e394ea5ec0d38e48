using UnityEngine;

/// <summary>
/// The pause alert panel: it stays up, with the game paused, until the player presses
/// unpauseInput (a cInput action).
/// </summary>
public class PanelPause : MonoBehaviour {

	public string unpauseInput = string.Empty;

	void Update () {
		if (unpauseInput != string.Empty && cInput.GetButtonDown(unpauseInput)) {
			PauseGame.Pause(false);
			gameObject.SetActive(false);
		}
	}
}
