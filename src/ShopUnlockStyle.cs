/*
 * Shop button that unlocks a style and counts as owned if saved data lists it.
 */
using UnityEngine;

public class ShopUnlockStyle : ShopUnlock {
	public int styleId;
	
	public override void UnlockItem(){
		// The style is unlocked before the base deducts stamps and relabels the button.
		PlayerData.UnlockStyle(styleId);
		base.UnlockItem();
	}
	
	public override void CheckIfOwned(){
		if(SaveData.current.unlockedStyles.Contains(styleId)){
			itemState = ItemState.Owned;
		}
		base.CheckIfOwned();
	}
}
