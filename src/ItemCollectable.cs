/*
 * Collectable of one of three kinds. Picking it up records it in PlayerData against the current
 * level id. Each level load swaps the sprite to its collected version if that kind is already
 * recorded for the level.
 */
using UnityEngine;

public class ItemCollectable : Item
{
	public enum ItemType
	{
		Spork,
		Cup,
		Ship
	}
	
	public tk2dSprite sprite;

	public ItemType itemType = ItemType.Cup;

	protected override void OnLevelWasLoaded() {
		// Base load handling runs first, then the sprite check.
		base.OnLevelWasLoaded();
		CheckIfCollected();
	}

	public override void Pickup() {
		print("ItemCollectable: " + LevelData.levelId);

		switch (itemType) {

		case ItemType.Cup:
			PlayerData.CollectCup(LevelData.levelId);
			break;

		case ItemType.Spork:
			PlayerData.CollectSpork(LevelData.levelId);
			break;

		case ItemType.Ship:
			PlayerData.CollectShip(LevelData.levelId);
			break;
			
		}

		// The base pickup runs only after PlayerData has recorded the item.
		base.Pickup();
	}

	private void CheckIfCollected() {

		// Check which in game prefab we should be, and set sprite accordingly

		switch (itemType) {
			
		case ItemType.Cup:
			if (PlayerData.CupCollected(LevelData.levelId))
				sprite.SetSprite("cupCollected");
			break;
			
		case ItemType.Spork:
			if (PlayerData.SporkCollected(LevelData.levelId))
				sprite.SetSprite("sporkCollected");
			break;
			
		case ItemType.Ship:
			if (PlayerData.ShipCollected(LevelData.levelId))
				sprite.SetSprite("shipCollected");
			break;
			
		}

	}
}
