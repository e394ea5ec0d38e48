/*
 * On click, loads demoEnd when the next level is END. Otherwise it sets up the details for
 * LevelData.levelAfter and loads the selectChesters scene.
 */
using UnityEngine;

public class ButtonNextLevel : MonoBehaviour
{
	void OnClick()
	{
		if(LevelData.levelAfter.Equals("END"))
		{
			Application.LoadLevel("demoEnd"); 
		}
		else
		{	
			LevelData levelData = GameObject.Find("_DataManager").GetComponent<LevelData>();
            GameObject.Find("_LevelDetails").GetComponent<AllLevelDetails>().GetLevelDetails(LevelData.levelAfter).SetLevel();
            
            Application.LoadLevel("selectChesters"); 
		}
	}
}
