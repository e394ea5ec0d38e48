/*
 * Plays the click and hover sounds at the main camera, whose transform is cached each time a new
 * level loads.
 */
using UnityEngine;

public class ButtonSounds : MonoBehaviour
{
	public string hoverAudio;
	public string clickAudio; 
	private Transform soundLoc;
	
	void OnLevelWasLoaded()
	{
		soundLoc = Camera.main.transform;
	}
		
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
