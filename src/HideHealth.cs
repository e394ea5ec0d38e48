using UnityEngine;

// This will set whether to show the healthbar
public class HideHealth : MonoBehaviour
{
	
	public bool showLifebar = true;

	// Use this for initialization
	void Start () {
		// Writes a shared static flag, so whichever HideHealth starts last decides.
		PlayerSwitch.showLifebar = showLifebar;
	}

}
