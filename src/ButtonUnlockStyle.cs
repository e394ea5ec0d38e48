/*
 * On click, unlocks styleId only when the saved stamp count is at least cost.
 */
using UnityEngine;

public class ButtonUnlockStyle : MonoBehaviour {

	public int styleId;
	public int cost;

	void OnClick() {

		if(SaveData.current.stamps >= cost) {
			PlayerData.UnlockStyle(styleId);
		}
	}

}
