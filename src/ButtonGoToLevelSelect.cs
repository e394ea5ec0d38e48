/*
 * Each frame, if LevelData.goToLevelSelect is set, this sends OnClick to this object and clears
 * the flag, so the click fires once per request.
 */
using UnityEngine;

public class ButtonGoToLevelSelect : MonoBehaviour
{	
	void Start ()
	{
	}
	
	void Update ()
	{
	
		if(LevelData.goToLevelSelect)
		{
			SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);	
			LevelData.goToLevelSelect = false;
		}
	}
}
