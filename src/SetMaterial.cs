/*
 * Swaps this object's material to one of several, chosen by depth index.
 */
using UnityEngine;

public class SetMaterial : MonoBehaviour {
	
	public Material[] materials;
	
	// Use this for initialization
	void Start () {
	
	}
		
	public void SetMaterialDepth(int materialDepth){
		// An index outside materials throws.
		renderer.material = materials[materialDepth];
	}
}
