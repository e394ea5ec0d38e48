/*
 * On click, loads the start menu from the overworld. From any other level type, it sets up the
 * saved overworld level and loads loadingQuick.
 */
using UnityEngine;

public class ButtonQuitLevel : MonoBehaviour
{

	void OnClick()
	{
		if(SaveData.current.levelDataManager.levelType == LevelDataManager.LevelType.overworld)
		{
			Application.LoadLevel("startMenu");
		}
		else
		{
			GameObject.Find("_LevelDetails").GetComponent<AllLevelDetails>().GetLevelDetails(SaveData.current.levelDataManager.overworldName).SetLevel();
			
			Application.LoadLevel("loadingQuick"); 
		}
	}
}
