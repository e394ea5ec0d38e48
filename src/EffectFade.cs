/*
 * Holds fade settings for a tk2d sprite. Its spawn and update handlers do nothing.
 */
using UnityEngine;

[System.Serializable]

public class EffectFade : MonoBehaviour {
	public tk2dSprite		sprite;
	
	public float			fadeRate = 2f;
	public bool				randomize;
	float					fadeUse;
	
	public void OnSpawned () {
		
	}
	
	void Update () {
	}
}
