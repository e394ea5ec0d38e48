using UnityEngine;

/// <summary>
/// This script is attached to the "YOU DIED!" menu, and handles what happens when the player presses continue after dying. It restarts the game from last checkpoint
/// </summary>

public class ButtonContinue : MonoBehaviour {
	
	public GameObject toHide;
	
	/// <summary>
	/// Unpauses before respawning, then hides the death menu if one is set.
	/// </summary>
	public virtual void OnClick () {		
		PauseGame.Pause(false);
        
		CharacterManager.Respawn();

		
		if (toHide != null) {
			toHide.SetActive(false);			
		}
	}
}
