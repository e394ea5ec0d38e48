/*
 * Base for components that flash a target between two colors for a set time and then restore the
 * color read at Start. Subclasses supply how the color is read and written.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
	public float blinkTime = 2f;
	public float blinkInterval = 0.5f;	
	public bool blinking;
	float waitingTime;
	float timer;
	int index;

	public Color[] blinkingColors = {Color.red, Color.white};
	protected Color originalColor;

	protected void Start()
	{
		GetOriginalColor();
	}

	public virtual void GetOriginalColor()
	{
	}

	/// <summary>
	/// StopBlinking is scheduled blinkTime seconds ahead, and index is kept between runs.
	/// </summary>
	public virtual void BeginBlinking()
	{
		blinking = true;
		timer = 0f;
		Invoke("StopBlinking", blinkTime);
	}

	public virtual void StopBlinking()
	{
		blinking = false;
		ResetColor();
	}

	public virtual void ResetColor()
	{
		SetTargetColor(originalColor);
	}

	public virtual void Update()
	{	
		if(blinking)
		{
			BlinkTarget();
		}
	}

	/// <summary>
	/// Each time more than blinkInterval seconds pass, this applies the next color, alternating
	/// between the first two entries of blinkingColors through index%2.
	/// </summary>
	public virtual void BlinkTarget()
	{
		timer += Time.deltaTime;

		if(timer > blinkInterval)
		{
			timer = 0f;
			SetTargetColor(blinkingColors[index%2]);
			index++;
		}
	}

	public virtual void SetTargetColor(Color color){}
}
