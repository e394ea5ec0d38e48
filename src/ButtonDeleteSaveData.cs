/*
 * On click, resets the start label to Start and calls SaveLoad.NewData.
 */
using UnityEngine;

public class ButtonDeleteSaveData : MonoBehaviour 
{
	public UILabel startLabel;

	void OnClick()
	{
		startLabel.text = "Start";
		SaveLoad.NewData();
	}
}
