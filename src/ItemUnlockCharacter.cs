/*
 * On pickup, unlocks the character in the scene's character manager and in PlayerData, and
 * switches to it if switchChar is set.
 */
using UnityEngine;

public class ItemUnlockCharacter : Item
{
	public int characterId;
	public bool switchChar = true;

	public override void Pickup() 
	{
		CharacterManager m = GameObject.Find("_CharacterManager").GetComponent<CharacterManager>();
		m.UnlockCharacter(characterId);

		PlayerData.UnlockCharacter(characterId);

		if (switchChar)
			m.SetCharacter(characterId);
		
		base.Pickup();
	}

}
