/*
 * Sends OnClick to the button when an input axis is pushed past 0.1 in the chosen direction.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class AxisClick : MonoBehaviour
{
	public string axisName = string.Empty;
	public bool positive = true;
	public bool cooldown = true;
	private bool disabled = false;
	
	private void Update()
	{
		if(!disabled) 
		{
			if((Input.GetAxisRaw(axisName) > 0.1f && positive) || (Input.GetAxisRaw(axisName) < -0.1f && !positive))
			{
				gameObject.SendMessage("OnClick");
				if(cooldown)
				{
					disabled = true;
				}
			}
		} 
		// With cooldown on, the axis must return inside the ±0.1 dead zone before it can click
		// again.
		if(disabled && Input.GetAxisRaw(axisName) > -0.1f && Input.GetAxisRaw(axisName) < 0.1f) 
		{
			disabled = false;
		}
	}
		
}
