/*
 * On click, logs the saved level data, sets up the overworld level it names, and loads
 * loadingQuick after a 0.75 second delay.
 */
using UnityEngine;

public class ButtonOverworld : MonoBehaviour
{
	
	public void OnClick()
	{
		print ("LevelDataManager?: " + SaveData.current.levelDataManager);
		print ("overworldName:" + SaveData.current.levelDataManager.overworldName);
		GameObject.Find("_LevelDetails").GetComponent<AllLevelDetails>().GetLevelDetails(SaveData.current.levelDataManager.overworldName).SetLevel();
		
		Invoke( "GoToLevel", 0.75f );
	}
	
	void GoToLevel()
	{
		Application.LoadLevel("loadingQuick");
	}
}
