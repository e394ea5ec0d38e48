using UnityEngine;

/// <summary>
/// One level's settings, loaded from Resources/LevelData by AllLevelDetails and keyed by asset
/// name. SetLevel hands them to the scripts that run the level.
/// </summary>
public class LevelDetails : MonoBehaviour {

	public LevelDataManager.LevelType levelType;
	/// <summary>
	/// The scene LoadNext loads.
	/// </summary>
	public string sceneName;
	/// <summary>
	/// The details name of the following level, or "END" after the last one.
	/// </summary>
	public string levelAfter = "END";
	public int levelId;
	public int[] requiredCharacters = new int[0];
	public int[] requiredStyles = new int[0];
	public string levelSetting;

	public bool loadGeneral;
	public bool loadCandy;
	public bool loadCity;
	public bool loadDes;
	public bool loadSpace;

	public void SetLevel () {
		LevelData.nextLevel = sceneName;
		LevelData.levelAfter = levelAfter;
		LevelData.levelId = levelId;
		LevelData.requiredCharacters = new System.Collections.Generic.List<int>(requiredCharacters);
		LevelData.requiredStyles = new System.Collections.Generic.List<int>(requiredStyles);

		SaveData.current.levelDataManager.levelType = levelType;
		if (levelType == LevelDataManager.LevelType.overworld) {
			LevelDataManager.SetOverworldName(name);
		}

		StyleManager.levelSetting = levelSetting;
		StyleManager.loadGeneral = loadGeneral;
		StyleManager.loadCandy = loadCandy;
		StyleManager.loadCity = loadCity;
		StyleManager.loadDes = loadDes;
		StyleManager.loadSpace = loadSpace;
	}
}
