/*
 * Fades a UIPanel's alpha over time. StartFade snaps the alpha to startAlpha and schedules
 * SetToFade after a delay. Update then moves the alpha by fadeRate per second, up to 1 or down to
 * 0, and clears the flag when it gets there.
 */
using UnityEngine;

public class PanelFade : MonoBehaviour
{
	public UIPanel panel;
	public bool fading;
	public bool fadeToBlack;
	public float fadeDelay = 2f;
	public float fadeRate = 0.5f;
	public float startAlpha = 1;
	
	// Update is called once per frame
	void Update ()
	{
		if (fading)
		{
			if (fadeToBlack)
			{
				if (panel.alpha < 1)
				{
					// The last step can carry the alpha past 1, because only the fade-out branch
					// clamps.
					panel.alpha += (fadeRate*Time.deltaTime);
				}else{
					fading = false;
				}
			}else{
				if (panel.alpha > 0)
				{
					panel.alpha -= (fadeRate*Time.deltaTime);
				}else{
					fading = false;
					panel.alpha = 0;
				}
			}
		}
	}
	
	public void StartFade(float time)
	{
		fading = false;
		panel.alpha = startAlpha;
		// Invoke calls by method name, and a second StartFade does not cancel a pending one.
		Invoke("SetToFade", time);
	}
	
	public void StartFade()
	{
		fading = false;
		panel.alpha = startAlpha;
		Invoke("SetToFade", fadeDelay);
	}
	
	void SetToFade()
	{
		fading = true;
	}
}
