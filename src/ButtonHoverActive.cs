/*
 * Moves UI selection to this object whenever it receives a hover event.
 */
using UnityEngine;

public class ButtonHoverActive : MonoBehaviour
{
	void OnHover()
	{
		UICamera.selectedObject = gameObject;
	}
}
