/*
 * On hover, writes labelText into the assigned label.
 */
using UnityEngine;

public class ButtonHoverSetLabel : MonoBehaviour {

	public UILabel label;
	public string labelText;

	void OnHover()
	{
		label.text = labelText;
	}
}
