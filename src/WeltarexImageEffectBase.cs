using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class WeltarexImageEffectBase : MonoBehaviour
{
	public Material material;
	
	// Called when start
	protected void Start()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects)
		{
			// A disabled component gets no OnRenderImage calls, so subclasses stop applying their
			// effect.
			enabled = false;
			return;
		}
	}
}
