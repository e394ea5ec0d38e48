using UnityEngine;
using System.Collections.Generic;//required to deal with Dictionaries

public class AllLevelDetails : MonoBehaviour {
	public Dictionary<string,LevelDetails> levelDetailsDict = new Dictionary<string, LevelDetails>();

	void Start () {
		BuildList();
	}

	private void BuildList() {
		// Keys are asset names from every Resources/LevelData folder.
		LevelDetails[] allLevels = Resources.LoadAll<LevelDetails>("LevelData");

		for(int i=0; i<allLevels.Length; i++) {
			LevelDetails level = null;
			level = allLevels[i];
			if(level != null){
				// Add throws if two assets share a name.
				levelDetailsDict.Add(allLevels[i].name, level);
				level = null;//use up this reference so it can be used again in this loop
			}
		}
	}

	public LevelDetails GetLevelDetails(string levelName) {
		print("GetLevelDetails: " + levelName);
		// Unknown names throw KeyNotFoundException.
		return levelDetailsDict[levelName]; 
	}
}
