/*
 * On spawn, disables the old character or enables the new one.
 */
using UnityEngine;

public class ActivateCharacter : MonoBehaviour {
	public bool deactivate;

	void OnSpawned () {
		if(deactivate)
			CharacterManager.DisableOld();	
		else 
			CharacterManager.EnableNew();	
	}
	
}
