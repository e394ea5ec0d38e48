/*
 * Plays the sound named songName at playLoc through AudioController whenever a level loads or
 * ResetLevel or PlaySong runs.
 */
using UnityEngine;

public class PlayMusicAtLoc : MonoBehaviour {

	public string songName;
	public Transform playLoc;
	
	private void ResetLevel()
	{
	    PlaySong();
	}
	
	private void OnLevelWasLoaded()
	{
		PlaySong();
	}
	
	public void PlaySong()
	{
        AudioController.Play( songName, playLoc );
	}
}
