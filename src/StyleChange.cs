/*
 * Shows only one object from a StyleObjects set, matching the chosen style.
 */
using UnityEngine;

public class StyleChange : MonoBehaviour {
	
	public StyleObjects styleObjects;

	private int styleId;

	public void ChangeStyle(int newStyleId){
		// styleId starts at 0, and a style id missing from the dictionary throws.
		styleObjects.objects[styleId].gameObject.SetActive(false);
		styleObjects.objects[newStyleId].gameObject.SetActive(true);

		styleId = newStyleId;
	}
}
