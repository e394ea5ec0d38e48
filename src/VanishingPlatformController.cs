using UnityEngine;

/// <summary>
/// Runs the vanishing platforms of a zone only while the player is in it.
/// </summary>
public class VanishingPlatformController : MonoBehaviour {

	public PlatformVanish[] platforms;

	void Start () {
		Deactivate();
	}

	public void Activate () {
		foreach (PlatformVanish platform in platforms) {
			platform.enabled = true;
		}
	}

	public void Deactivate () {
		foreach (PlatformVanish platform in platforms) {
			platform.enabled = false;
		}
	}
}
