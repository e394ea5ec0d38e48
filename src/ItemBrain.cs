/*
 * Item that records a bestiary entry on pickup, then runs the base pickup.
 */
using UnityEngine;

public class ItemBrain : Item {
	public void SetBrain(string entryName, int entryId){
		this.entryName = entryName;
		this.entryId = entryId;
	}

	public override void Pickup(){
		Bestiary.CheckUnlocked(entryId, entryName);
		base.Pickup();
	}
}
