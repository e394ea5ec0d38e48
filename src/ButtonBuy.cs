/*
 * On click, asks PlayerData to unlock style styleId if the saved stamp count covers cost.
 */
using UnityEngine;

public class ButtonBuy : MonoBehaviour
{
	public int styleId;
	public int cost;

	void OnClick()
	{	
		if(SaveData.current.stamps >= cost)
		{
			PlayerData.UnlockStyle(styleId);
		}
	}
}
