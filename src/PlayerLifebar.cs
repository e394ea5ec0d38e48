/*
 * Shows the player's life as a fraction of the maximum on a UISlider.
 */
using UnityEngine;

public class PlayerLifebar : MonoBehaviour
{
	public UISlider lifeSlider;
	
	// Use this for initialization
	public void Start ()
	{
	}
	
	public void UpdateLifebar(int lifeCurrent, int lifeMax)
	{
		// Both values are cast to float, so 30 of 40 gives 0.75 rather than integer 0. A lifeMax
		// of 0 gives infinity or NaN.
		lifeSlider.sliderValue = ((float)lifeCurrent/(float)lifeMax);
	}
}
