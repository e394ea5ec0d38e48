using UnityEngine;

/// <summary>
/// Turns half round on its StyleChangeFlip's axis and swaps the active style object at the turn.
/// </summary>
public class StyleObjectsFlip : StyleObjects {

	private int flipStyleId;

	public void RotateSprite (int newStyleId) {
		flipStyleId = newStyleId;
		StyleChangeFlip controller = transform.parent.GetComponent<StyleChangeFlip>();
		iTween.RotateAdd(gameObject, iTween.Hash(controller.axis, 90, "time", controller.changeTime / 2f, "easetype", iTween.EaseType.linear, "oncomplete", "FlipAtTurn"));
	}

	void FlipAtTurn () {
		ChangeActiveObject(flipStyleId);
		StyleChangeFlip controller = transform.parent.GetComponent<StyleChangeFlip>();
		iTween.RotateAdd(gameObject, iTween.Hash(controller.axis, 90, "time", controller.changeTime / 2f, "easetype", iTween.EaseType.linear));
	}
}
