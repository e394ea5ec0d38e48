/*
 * Shows a game object only while its style is active.
 */
using UnityEngine;

public class StyleExclusiveGameObject : StyleExclusive {

	public GameObject go;
	
	protected override void Activate(){
		go.SetActive(true);
	}
	
	protected override void Deactivate(){
		go.SetActive(false);
	}
}
