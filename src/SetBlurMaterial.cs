/*
 * Gives every listed object the same material, picked by index.
 */
using UnityEngine;

public class SetBlurMaterial : MonoBehaviour {
	
	public Material[] materials;
	public GameObject[] toSet;
	
	public void SetMaterial(int layer){
		foreach(GameObject go in toSet) 
		{
			// layer must be a valid index into materials.
			go.renderer.material = materials[layer];
		}
	}
}
