/*
 * On click, moves UI selection to the assigned activeObject.
 */
using UnityEngine;

public class ButtonSetActiveButton : MonoBehaviour 
{
	public GameObject activeObject;

	void OnClick()
	{
		UICamera.selectedObject = activeObject;
	}
}
