/*
 * Turns the referenced glitch effect on and off together with this component.
 */
using UnityEngine;

public class GlitchOnEnable : MonoBehaviour
{
	public GlitchEffect glitchEffect;

	void OnEnable(){
		glitchEffect.enabled = true;
	}
	
	void OnDisable(){
		glitchEffect.enabled = false;
	}
}
