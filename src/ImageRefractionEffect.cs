using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets the effect also render while editing, not only in play mode.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Image Refraction")]
public class ImageRefractionEffect : WeltarexImageEffectBase
{
	// Called by camera to apply image effect
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		ImageEffects.BlitWithMaterial(material, source, destination);
	}
}
