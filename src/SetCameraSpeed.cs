using UnityEngine;

public class SetCameraSpeed : MonoBehaviour
{	
	public float speed = 0.025f;
	
	// Use this for initialization
	void Start ()
	{
		// Requires a main camera carrying SmoothCamera2D, or this throws on Start.
		Camera.main.GetComponent<SmoothCamera2D>().dampTime = speed;
	}
}
