/*
 * Makes this object the UI's selected object each time it is enabled.
 */
using UnityEngine;

public class ButtonActiveOnAwake : MonoBehaviour
{	
	void OnEnable()
	{
		UICamera.selectedObject = gameObject;
	}
}
