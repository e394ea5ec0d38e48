/*
 * Blink variant that reads and writes the color of the assigned tk2dSprite.
 */
using UnityEngine;

public class BlinkSprite : Blink
{
	public tk2dSprite sprite;

	public override void SetTargetColor(Color color)
	{
		sprite.color = color;
		base.SetTargetColor(color);
	}

	public override void GetOriginalColor()
	{
		originalColor = sprite.color;
		base.GetOriginalColor();
	}
}
