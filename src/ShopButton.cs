/*
 * Holds a shop entry's background sprite, name, cost and description.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
	
	public UISprite backgroundSprite;
	
	public string itemName;
	public int cost;
	public string description;
}
