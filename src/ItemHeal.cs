using UnityEngine;

/// <summary>
/// On pickup, heals the active character by strength; the ammo type only runs the base pickup.
/// </summary>
public class ItemHeal : Item
{
	public enum HealType
	{
		health,
		ammo		
	}
	
	public HealType healType = HealType.health;
	
	public int strength = 5;

	public override void Pickup(){
		if (healType == HealType.health)
			CharacterManager.HealCharacter(strength);
		base.Pickup();
	}

}
