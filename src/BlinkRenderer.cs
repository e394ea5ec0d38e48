/*
 * Blink variant that reads and writes the color of this object's renderer material.
 */
using UnityEngine;

public class BlinkRenderer : Blink
{
	public override void SetTargetColor(Color color)
	{
		renderer.material.color = color;
		base.SetTargetColor(color);
	}

	public override void GetOriginalColor()
	{
		originalColor = renderer.material.color;
		base.GetOriginalColor();
	}
}
