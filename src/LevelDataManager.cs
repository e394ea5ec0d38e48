/*
 * Serializable save data for the level type, the overworld scene name and a start location in that
 * scene. The static helpers edit SaveData.current. Setting a new overworld name clears the start
 * location, so OverworldStartingPosSet returns false until SetOverworldLocation runs.
 */
using System;
[Serializable]
public class LevelDataManager {
	
	public LevelType levelType;

	public string overworldName;
	public string overworldStartLocation;
	
	public LevelDataManager(){
		
		UnityEngine.Debug.Log("NewLevelDataManager()");
		
		levelType = LevelType.overworld;
		
		overworldName = "levelOverworld";
	}
	
	public static void SetOverworldLocation(string setLoc) {
		SaveData.current.levelDataManager.overworldStartLocation = setLoc;
	}
	
	public static void SetOverworldName(string setName) {
		SaveData.current.levelDataManager.overworldName = setName;
		SaveData.current.levelDataManager.overworldStartLocation = null;
	}
	
	public static bool OverworldStartingPosSet() {
		return SaveData.current.levelDataManager.overworldStartLocation != null;
	}
	
	public enum LevelType {
		overworld,
		level,
	}
}
