/*
 * When spawned from a pool, switches its style objects to the current style.
 */
using UnityEngine;

public class SpawnedSetStyle : MonoBehaviour {
	public StyleObjects styleObjects;
	
	void OnSpawned(){
		styleObjects.ChangeActiveObject(StyleManager.currentStyle);
	}
}
