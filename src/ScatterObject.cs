using UnityEngine;

/// <summary>
/// Defines a component whose Start and Update bodies are empty.
/// </summary>
public class ScatterObject : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
