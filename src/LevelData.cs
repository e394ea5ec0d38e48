using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lives on the persistent "_DataManager"; holds in statics what LevelDetails.SetLevel chose for
/// the level being entered, and starts each loaded level with ResetLevel or ResetScene.
/// </summary>
public class LevelData : MonoBehaviour {

	public static string nextLevel;
	public static string levelAfter = "END";
	public static int levelId;
	public static List<int> requiredCharacters = new List<int>();
	public static List<int> requiredStyles = new List<int>();

	/// <summary>
	/// Set by LoadNext before it loads a level, so that level starts from scratch.
	/// </summary>
	public static bool resetLevel;
	public static bool goToLevelSelect;

	void OnLevelWasLoaded () {
		if (resetLevel) {
			resetLevel = false;
			BroadcastAll.Broadcast("ResetLevel");
		} else {
			BroadcastAll.Broadcast("ResetScene");
		}
	}

	public static bool CharacterIsRequired (int characterId) {
		return requiredCharacters.Contains(characterId);
	}

	public bool StyleIsRequired (int styleId) {
		return requiredStyles.Contains(styleId);
	}
}
