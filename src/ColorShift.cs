/*
 * Blends from the colour given by LastColor toward colors[toIndex]. It either runs over time at
 * speed per second after StartShift, or jumps straight to a given fraction. Subclasses supply
 * LastColor and SetColor for whatever is being tinted.
 */
using UnityEngine;

public class ColorShift : MonoBehaviour {

	public Color[] colors;
	protected bool shifting;
	private int toIndex;
	public float speed;
	private float startTime;
	protected Color lastColor;
	protected Color currentColor;
	
	public void StartShift(int i) {
		SetShiftDetails(i);
		startTime = Time.time;
		shifting = true;
	}

	public void SetShiftDetails(int i) {
		toIndex = i;
		lastColor = LastColor();
	}

	private void Update() {
		if(shifting) {
			ShiftColor();
		}
	}

	protected void ShiftColor() {
		// Speed 2 finishes in 0.5 seconds. Color.Lerp clamps fractions past 1, so after that every
		// frame applies the target colour.
		float distCovered = (Time.time - startTime) * speed;
		currentColor = Color.Lerp(lastColor, colors[toIndex], distCovered);
		SetColor(currentColor);
	}

	/// <summary>
	/// SetShiftDetails must run first so that lastColor and toIndex are set.
	/// </summary>
	public void SetByPercentage(float distCovered) {
		currentColor = Color.Lerp(lastColor, colors[toIndex], distCovered);
		SetColor(currentColor);
	}

	protected virtual Color LastColor() {
		return Color.white;
	}

	public virtual void SetColor(Color color) {
	}
}
