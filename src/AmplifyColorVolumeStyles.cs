using UnityEngine;

/// <summary>
/// A colour volume that follows the style: it takes the lookup texture of the style's volume for
/// the level's setting.
/// </summary>
public class AmplifyColorVolumeStyles : MonoBehaviour {

	void Start () {
		// Registers with StyleManager so style changes reach this volume.
		StyleManager.amplifyColorVolumes.Add(this);
	}

	public void SetCorrectTexture (int styleId) {
		GetComponent<AmplifyColorVolumeBase>().LutTexture = StyleManager.activeStyles[styleId].colorVolumes[StyleManager.levelSetting].LutTexture;
	}
}
