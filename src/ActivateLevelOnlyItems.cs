/*
 * Shows LevelOnlyGO only while the loaded scene's name contains "level", rechecking at start and
 * after each scene load.
 */
using UnityEngine;

public class ActivateLevelOnlyItems : MonoBehaviour {
	public GameObject LevelOnlyGO;

	void Start () {
		CheckLevelType();
	}

	void OnLevelWasLoaded (int level) {
		CheckLevelType();
	}

	private void CheckLevelType() {
		// Contains is a case-sensitive substring match.
		if(Application.loadedLevelName.Contains("level")){
			LevelOnlyGO.SetActive(true);
		} else {
			LevelOnlyGO.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
