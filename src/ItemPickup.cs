/*
 * Extends Item with health and ammo flags and a recover value. ChangeStamp copies these, along
 * with the pickup effect and the sprite, from another pickup, so one object takes on another's
 * look and payload.
 */
using UnityEngine;

public class ItemPickup : Item {
	
	public bool ammo;
	
	public bool health = true;
	private int recoverValue = 10;
	
	public tk2dSprite sprite;
	public bool animatedStamp;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public override void Pickup () {
		base.Pickup ();
	}
	
	public void ChangeStamp(ItemPickup newPickup) {
		health = newPickup.health;
		ammo = newPickup.ammo;
		pickupEffect = newPickup.pickupEffect;
		recoverValue = newPickup.recoverValue;
		animatedStamp = newPickup.animatedStamp;
		sprite.SetSprite(newPickup.sprite.CurrentSprite.name);


	}
}
