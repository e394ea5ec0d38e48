/*
 * Passes a click on to the assigned ShopUnlock so it unlocks its item.
 */
using UnityEngine;

public class ButtonUnlockShopItem : MonoBehaviour {

	public ShopUnlock shopUnlock;
	
	void OnClick() {
		shopUnlock.UnlockItem();
	}
}
