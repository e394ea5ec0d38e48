/*
 * Holds an AudioController reference and a list of folder names; BuildPool iterates the names when
 * the component starts.
 */
using UnityEngine;

public class BuildAudioPool : MonoBehaviour
{
	public AudioController audioController;
	public string[] folderNames = {"EnemySFX"};

	void Start ()
	{
		BuildPool();
	}

	void BuildPool()
	{
		foreach(string folderName in folderNames)
		{
		}
	}
}
