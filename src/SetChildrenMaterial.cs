/*
 * Passes one material depth to every SetMaterial found among the children of this object's first
 * child.
 */
using UnityEngine;

public class SetChildrenMaterial : MonoBehaviour {
	
	public int materialDepth;
	
	void Start () {
		// Only the first child's children are visited, not this object's direct children.
		Transform childParent = gameObject.transform.GetChild(0);
	
		for (int i = 0; i < childParent.childCount; i++) {
			GameObject child = childParent.GetChild(i).gameObject;
			if (child.GetComponent<SetMaterial>() != null) 
			{
				child.GetComponent<SetMaterial>().SetMaterialDepth(materialDepth);
			}
		}
	}
}
