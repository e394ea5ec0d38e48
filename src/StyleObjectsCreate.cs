using UnityEngine;

/// <summary>
/// Lets the loading screen start this object's StyleObjects in loadOrder; lastLoad is the number
/// of such objects in the level.
/// </summary>
public class StyleObjectsCreate : MonoBehaviour {

	public int lastLoad;
	public int loadOrder;

	public void CreateObjectsForStyles () {
		GetComponent<StyleObjects>().StartSO();
	}
}
