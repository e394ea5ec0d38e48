// Stand-in for the Amplify Color grading plug-in: a camera effect that holds the colour volume and lookup textures the game sets; nothing is rendered.
using UnityEngine;

public class AmplifyColorBase : MonoBehaviour
{
	/// <summary>The lookup texture that every effect starts from, set by SetWorldLUT.</summary>
	public static Texture worldLUT;
	public Texture LutTexture;
	public Texture LutBlendTexture;
	public Transform TriggerVolumeProxy;
	public AmplifyColorVolumeBase currentVolume;

	public static void SetWorldLUT(Texture lut) { worldLUT = lut; }

	/// <summary>Blends to the volume's lookup texture.</summary>
	public void SetToNewVolume(AmplifyColorVolumeBase volume)
	{
		currentVolume = volume;
		LutBlendTexture = volume != null ? volume.LutTexture : null;
	}
}

public class AmplifyColorVolumeBase : MonoBehaviour
{
	public Texture LutTexture;
}
