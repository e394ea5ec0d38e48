/*
 * Plays the song named by songName through AudioController, placed at the main camera, when
 * PlaySong or ResetLevel is called.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour
{
	public string songName;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void ResetLevel()
	{
		PlaySong();
	}
	
	public void PlaySong()
	{
		print("playSong");
		AudioController.Play(songName, Camera.main.transform);
	}
}
