using UnityEngine;

/// <summary>
/// Unity serializes these public fields, so each fighter's values are set in the Inspector.
/// </summary>
public class CharacterSelectInfo : MonoBehaviour {
	public string characterName;	//Name of the Character
	public string portraitName; 	//Image for select portrait
	public string bioPortraitName;	//Image for bio tab on confirm phase
	public string specialName;		//Special's display name
	public string specialNotes;		//Special's Info
	/// <summary>
	/// Nothing here clamps these stats to a range.
	/// </summary>
	public float power;
	public float speed;
	public float life;
	public float luck;
}
