/*
 * On click, sets the assigned light to the configured color.
 */
using UnityEngine;

public class ButtonChangeLightColor : MonoBehaviour
{
	public Light light;
	public Color color;

	void OnClick()
	{
		light.color = color;
	}
}
