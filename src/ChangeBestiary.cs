/*
 * A click passes this object's bestiary index to BestiaryEntries.SwitchBestiary.
 */
using UnityEngine;

public class ChangeBestiary : MonoBehaviour {

	/// VARIABLES\\\
	
	public	int	bestiary;
	
	public	BestiaryEntries	bestiaryEntries;
	
	
	
	/// EVENTS\\\
	
	void OnClick () {
		bestiaryEntries.SwitchBestiary(bestiary);
	}
}
