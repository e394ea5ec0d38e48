/*
 * On click, turns the glitch effect on and turns it off again after glitchTime seconds.
 */
using UnityEngine;

public class ButtonGlitchEffect : MonoBehaviour
{
	public GlitchEffect glitchEffect;
	public float glitchTime = 0.1f;
		
	void OnClick()
	{
		glitchEffect.enabled = true;
		Invoke("TurnOffGlitch", glitchTime);
	}
	
	void TurnOffGlitch()
	{
		glitchEffect.enabled = false;
	}
}
