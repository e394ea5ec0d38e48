/*
 * On click, clears the UI's selected object.
 */
using UnityEngine;

public class ButtonDeselectOnClick : MonoBehaviour
{
	void OnClick()
	{
		UICamera.selectedObject = null;
	}
}
