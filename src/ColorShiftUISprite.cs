/*
 * Applies ColorShift to a UISprite, starting each shift from the sprite's current colour.
 */
using UnityEngine;

public class ColorShiftUISprite : ColorShift {

	public UISprite uiSprite;

	public override void SetColor(Color color) {
		uiSprite.color = color;
	}

	protected override Color LastColor() {
		return uiSprite.color;
	}
}
