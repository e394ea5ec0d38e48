using UnityEngine;

/// <summary>
/// A generic script that holds all the variables for a Bestiary Entry, while also allowing the developer to call them from the Archive screen on Desktop or the Bestiary screen on Mobile Devices
/// </summary>


public class BestiaryEntry : MonoBehaviour {
	
	public string codeName;
	public string element;
	public string bio;	
	
	public string spriteName;
		
	public int statTrackerKills;
	public int statTrackerDeaths;
	
	/// <summary>
	/// Key for BestiaryEntries lookups and Bestiary.unlockedEntries; a repeated id resolves to the
	/// first match.
	/// </summary>
	public int entryId;
		
	public bool unlocked;
			
}
