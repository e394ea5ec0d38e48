/*
 * Picks a material depth from this object's local z against middleDepth and applies it to every
 * child with SetMaterial.
 */
using UnityEngine;

public class SetChildrenMaterialByZ : MonoBehaviour {
	
	public float middleDepth;
	
	void Start () {
		Transform childParent = gameObject.transform;
	
		for (int i = 0; i < childParent.childCount; i++) {
			GameObject child = childParent.GetChild(i).gameObject;
			if (child.GetComponent<SetMaterial>() != null) 
			{
				child.GetComponent<SetMaterial>().SetMaterialDepth( MaterialDepth()	);
			}
		}
	}
	
	/// <summary>
	/// A z above middleDepth gives 0, below gives 2, and equal gives 1; with middleDepth 0 and z 3,
	/// every child gets depth 0.
	/// </summary>
	int MaterialDepth()
	{
		if ( transform.localPosition.z > middleDepth)
			return 0;
		else if (transform.localPosition.z < middleDepth)
			return 2;
		return 1;
	}
}
