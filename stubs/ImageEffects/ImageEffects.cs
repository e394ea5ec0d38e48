// Stand-in for the standard image effects: camera components that hold the values the game sets (saturation, overlay, focus) or only their enabled state; nothing is rendered.
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour { public float saturation = 1f; }
public class ScreenOverlay : MonoBehaviour { public float intensity = 1f; public Texture2D texture; }
public class DepthOfField34 : MonoBehaviour { public float focalSize = 0.075f; }
public class ContrastStretchEffect : MonoBehaviour { }
public class Bloom : MonoBehaviour { }
public class MotionBlur : MonoBehaviour { }
public class Vignetting : MonoBehaviour { }
public class Tonemapping : MonoBehaviour { }
public class AntialiasingAsPostEffect : MonoBehaviour { }
public class NoiseAndGrain : MonoBehaviour { }
public class GlitchEffect : MonoBehaviour { }

public static class ImageEffects
{
	/// <summary>Nothing is rendered: the destination is left as it is.</summary>
	public static void BlitWithMaterial(Material material, RenderTexture source, RenderTexture destination) { }
}
