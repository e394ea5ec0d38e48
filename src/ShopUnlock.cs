/*
 * Drives a shop button through the states owned, locked and available. Start asks subclasses
 * whether the item is already owned, then sets the label; UnlockItem takes the cost in stamps,
 * refreshes the stamp label and marks the item owned.
 */
using UnityEngine;

public class ShopUnlock : MonoBehaviour {
	public enum ItemState{
		Owned,
		Locked,
		Available
	}
	public ItemState itemState = ItemState.Available;
	
	public Color colorLocked;
	public Color colorOwned;
	
	public UILabel buttonLabel;
	
	public int cost;
	public string buttonName;

	public string description;
	public string imageName;
	
	// Use this for initialization
	void Start () {
		CheckIfOwned();
		SetButtonText();
	}
	
	public virtual void UnlockItem(){
		// Stamps are taken here without any check that the player can afford the cost.
		PlayerData.RemoveStamps(cost);
		SetToCurrentStamps.SetCorrectStamps();
		
		itemState = ItemState.Owned;
		SetButtonText();
	}
	
	/// <summary>
	/// Does nothing here; subclasses set itemState from save data before SetButtonText runs.
	/// </summary>
	public virtual void CheckIfOwned(){}
	
	public virtual void SetButtonText(){
		switch(itemState){
		case ItemState.Available:
			// Available keeps the label's current colour and shows the item name.
			buttonLabel.text = buttonName;
			break;
		case ItemState.Locked:
			buttonLabel.color = colorLocked;
			buttonLabel.text = "LOCKED";
			break;
		case ItemState.Owned:
			buttonLabel.color = colorOwned;
			buttonLabel.text = buttonName;
			break;
		}
	}
}
