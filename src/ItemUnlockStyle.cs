/*
 * On pickup, unlocks the style, shows any non-null alert in red and applies the style only in
 * levels of type level.
 */
using UnityEngine;

public class ItemUnlockStyle : Item
{
	public string alert;
	public int styleId;
	
	public override void Pickup()
	{
		PlayerData.UnlockStyle(styleId);

		if (alert != null)
			AlertManager.SetAlert(alert, Color.red);
		
		if (SaveData.current.levelDataManager.levelType == LevelDataManager.LevelType.level)
			StyleManager.SetStyle(styleId);
		
		base.Pickup();
	}
}
