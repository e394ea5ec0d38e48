/*
 * Holds a level type, name and details set in the inspector.
 */
using UnityEngine;

public class SetLevelDataManager : MonoBehaviour {
	
	public LevelDataManager.LevelType levelType;
	public string levelName;
	
	public LevelDetails levelDetails;
	
	// Use this for initialization
	void Start () {
	}
}
