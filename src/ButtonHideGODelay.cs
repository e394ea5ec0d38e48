/*
 * ButtonHideGO variant whose click schedules ToggleGO to run after delay seconds.
 */
using UnityEngine;

public class ButtonHideGODelay : ButtonHideGO
{
	public float delay = 0.2f;

	// Input Detection
	protected override void OnClick ()
	{
		Invoke("ToggleGO", delay);
	}
}
