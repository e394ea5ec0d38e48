/*
 * On click, sets the referenced object active only when hide is false, so the default setting
 * hides it.
 */
using UnityEngine;

public class ButtonHideGO : MonoBehaviour {
	
	public GameObject gameObject;
	public bool hide = true;

	protected virtual void OnClick()
	{
		ToggleGO();
	}
	
	protected virtual void ToggleGO ()
	{
		gameObject.SetActive(!hide);
	}
}
