/*
 * On hover, fills the shop's price label, description and preview image from the item's ShopUnlock
 * according to its state. An available item shows its cost and details. A locked item shows
 * question marks and the shopLocked image. An owned item shows its details with the price set to
 * N/A.
 */
using UnityEngine;

public class ButtonHoverSetShopDesc : MonoBehaviour 
{
	public ShopUnlock shopUnlock;
	public UILabel priceLabel;
	public UILabel descLabel;
	public UISprite shopItemImage;

	void OnHover()
	{
		switch(shopUnlock.itemState)
		{
			case ShopUnlock.ItemState.Available:
				SetAvailable();
			break;

			case ShopUnlock.ItemState.Locked:
				SetLocked();
			break;

			case ShopUnlock.ItemState.Owned:
				SetOwned();
			break;
		}
	}

	void SetAvailable()
	{
		// For example, cost 2500 shows as 2,500 STAMPS.
		priceLabel.text = shopUnlock.cost.ToString("N0") + " STAMPS";
		descLabel.text = shopUnlock.description;
		shopItemImage.spriteName = shopUnlock.imageName;
	}

	void SetLocked()
	{
		priceLabel.text = "??? STAMPS";
		descLabel.text = "???";
		shopItemImage.spriteName = "shopLocked";
	}

	void SetOwned()
	{
		priceLabel.text = "N/A";
		descLabel.text = shopUnlock.description;
		shopItemImage.spriteName = shopUnlock.imageName;
	}
}
