using UnityEngine;

/// <summary>
/// The shared level-complete panel. ItemEndLevel calls LevelComplete a second after the panel
/// fades in; it sends the player on to the level select.
/// </summary>
public class LevelCompletePanel : MonoBehaviour {

	public void LevelComplete () {
		LevelData.goToLevelSelect = true;
	}
}
