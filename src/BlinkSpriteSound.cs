/*
 * Sprite blink that also plays blinkSound at this object's position on every color change,
 * including the final restore.
 */
using UnityEngine;

public class BlinkSpriteSound : BlinkSprite
{
	public string blinkSound;

	public override void SetTargetColor(Color color)
	{
		AudioController.Play(blinkSound, transform.position, null);
		base.SetTargetColor(color);
	}
}
