using UnityEngine;

/// <summary>
/// Shows its children only while the world is in styleId.
/// </summary>
public class OnlyInStyle : MonoBehaviour {

	public int styleId;

	void Start () {
		// Registers with StyleManager so style changes reach this item.
		StyleManager.styleDependentItems.Add(this);
		CheckStyle();
	}

	void CheckStyle () {
		foreach (Transform child in transform) {
			child.gameObject.SetActive(StyleManager.currentStyle == styleId);
		}
	}
}
