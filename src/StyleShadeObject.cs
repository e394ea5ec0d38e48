using UnityEngine;

/// <summary>
/// A plane with shaded variants: SetShade stores the style's shaded texture as this plane's
/// texture, for StyleManager.UpdatePlanes to show.
/// </summary>
public class StyleShadeObject : MonoBehaviour {

	public void SetShade (Style style, string shadeName) {
		Texture2D texture = style.GrabPlaneFromResources(gameObject.name + "_" + shadeName);
		if (texture != null) {
			StyleManager.SetPlaneTexture(gameObject.name, style.styleId, texture);
		}
	}
}
