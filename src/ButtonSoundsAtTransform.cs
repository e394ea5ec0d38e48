/*
 * Plays the configured click and hover sounds at the assigned soundLoc transform.
 */
using UnityEngine;

public class ButtonSoundsAtTransform : MonoBehaviour
{
	public string hoverAudio;
	public string clickAudio;
	public Transform soundLoc;

	void OnClick()
	{
		if(clickAudio != null)
		{
			AudioController.Play(clickAudio, soundLoc);
		}
	}
	
	void OnHover()
	{
		if(hoverAudio != null)
		{
			AudioController.Play(hoverAudio, soundLoc);
		}
	}
}
