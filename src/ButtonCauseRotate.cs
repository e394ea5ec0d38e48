/*
 * On click, starts the rotation of the assigned RotateBy component.
 */
using UnityEngine;

public class ButtonCauseRotate : MonoBehaviour
{
	public RotateBy rotateObject;

	void OnClick()
	{
		rotateObject.StartRotation();
	}
}
