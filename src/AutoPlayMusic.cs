/*
 * Plays the audio named by songName at the main camera once, when the component starts.
 */
using UnityEngine;

public class AutoPlayMusic : MonoBehaviour
{
	public string songName;

	void Start () 
	{
		AudioController.Play(songName, Camera.main.transform);
	}
	
	void Update () 
	{
	}
}
