/*
 * On click, fades the assigned tint out or in depending on fadeOut.
 */
using UnityEngine;

public class ButtonCauseFade : MonoBehaviour
{
	public FadeTint fadeTint;
	public bool fadeOut;

	void OnClick()
	{	
		if(fadeOut)
		{
			fadeTint.FadeOut();
		}
		else
		{
			fadeTint.FadeIn();
		}
	}
}
