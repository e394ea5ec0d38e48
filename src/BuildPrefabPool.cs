/*
 * Holds a spawn pool reference and a folder name; its Start and Update do nothing.
 */
using UnityEngine;

public class BuildPrefabPool : MonoBehaviour
{
	public SpawnPool spawnPool;
	public string folderName;

	void Start ()
	{
	}

	void Update () 
	{
	
	}
}
