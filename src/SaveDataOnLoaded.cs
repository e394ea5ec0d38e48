/*
 * Saves game data through SaveLoad each time a level finishes loading.
 */
using UnityEngine;

public class SaveDataOnLoaded : MonoBehaviour {
	void OnLevelWasLoaded()
	{
		SaveLoad.Save();
	}
}
