/*
 * Adds itself to StyleManager.styleSheets and sets this object's material texture to the plane
 * texture for its name and style. The swap happens at once on Start, or waitTime seconds after
 * ChangeStyle.
 */
using UnityEngine;

public class ChangeSheet : MonoBehaviour {
	
	public float waitTime = 0.25f;
	private int styleId;

	void Start() {
		StyleManager.styleSheets.Add(this);
		UpdateStyleImmed();
	}

	public void UpdateStyleImmed() {
		styleId = StyleManager.currentStyle;
		SwitchSprite();
	}

	public void ChangeStyle(int newStyleId) {
		styleId = newStyleId;
		Invoke("SwitchSprite", waitTime);
	}
	
	private void SwitchSprite() {
		renderer.material.mainTexture = StyleManager.GetPlaneTexture(gameObject.name, styleId);
	}

}
