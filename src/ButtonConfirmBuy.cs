/*
 * Handles a shop item's buy click according to its ShopUnlock state. Locked and owned items show
 * their notice with an error sound. An available item opens the confirmation menu, or shows the
 * need-more-stamps notice when saved stamps fall short. Before opening the menu, it points the
 * shared ButtonUnlockShopItem at this item so the confirm button buys the right one.
 */
using UnityEngine;

public class ButtonConfirmBuy : MonoBehaviour
{
	public GameObject confirmMenu;
	public GameObject needMoreStamps;
	public GameObject locked;
	public GameObject owned;
	public UILabel confirmLabel;
	public ShopUnlock shopUnlock;

	public ButtonUnlockShopItem buttonUnlockShopItem;

	private void OnClick()
	{
		switch(shopUnlock.itemState)
		{
			case ShopUnlock.ItemState.Locked:
				DisplayLocked();
			break;

			case ShopUnlock.ItemState.Owned:
				DisplayOwned();
			break;

			case ShopUnlock.ItemState.Available:
				// Equal stamps are enough; for example, 500 stamps buys a 500-cost item.
				if(SaveData.current.stamps >= shopUnlock.cost)
				{
					SetCorrectUnlock();
					TurnOnMenu();
					SetCorrectPrice();
				}
				else
				{
					DisplayNeedMoreStamps();
				}
			break;
		}
	}

	void DisplayNeedMoreStamps()
	{
		needMoreStamps.SetActive(true);
		AudioController.Play("glitchError", Camera.main.transform);
	}

	void DisplayLocked()
	{
		locked.SetActive(true);
		AudioController.Play("glitchError", Camera.main.transform);
	}

	void DisplayOwned()
	{
		owned.SetActive(true); 
		AudioController.Play("glitchError", Camera.main.transform);
	}

	void SetCorrectUnlock()
	{
		buttonUnlockShopItem.shopUnlock = shopUnlock;
	}

	void TurnOnMenu()
	{
		confirmMenu.SetActive(true);
	}

	void SetCorrectPrice()
	{
		// N0 formats with group separators and no decimals; for example, 1500 becomes 1,500 under
		// an English culture.
		confirmLabel.text = "PURCHASE FOR " + shopUnlock.cost.ToString("N0") + " STAMPS?";
	}
}
