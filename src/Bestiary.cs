/*
 * Tracks unlocked bestiary entry ids in a static list and counts kills and deaths per entry
 * through BestiaryEntries, which Awake must have set.
 */
using UnityEngine;
using System.Collections;

public class Bestiary : MonoBehaviour
{
	public static ArrayList unlockedEntries = new ArrayList();
	public static BestiaryEntries bestiaryEntries;
	private static bool bestiaryFound = false;
	
	void Awake()
	{
		bestiaryEntries = GetComponent<BestiaryEntries>();
	}
	
	public static void CheckUnlocked(int entryId, string entryName)
	{
		// A repeated id is ignored, so the unlock alert shows only once per entry.
		if(!unlockedEntries.Contains(entryId))
		{
			unlockedEntries.Add(entryId);
			AlertManager.SetAlert("Bestiary page unlocked for [dee609]" + entryName + "[-]",new Color(0.7f,0.25f,0.95f));
			AlertManager.SetAlertButton(entryId);
		}
	}
	
	public static void AddDeath(int entryId)
	{
		bestiaryEntries.ReturnEntry(entryId).statTrackerDeaths++;
	}
	
	public static void AddKill(int entryId)
	{
		bestiaryEntries.ReturnEntry(entryId).statTrackerKills++;
	}
}
