/*
 * Defines a component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class SawBladeController : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
