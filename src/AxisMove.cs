/*
 * Moves NGUI selection to targetUp or targetDown when the axis passes 0.1 or -0.1, while this
 * object is active.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class AxisMove : MonoBehaviour
{
	public string axisName = string.Empty;
	public bool cooldown = true;
	public UIButton targetUp;
	public UIButton targetDown;
	private bool disabled = false;
	
	private void Update()
	{
		if(NGUITools.GetActive(gameObject))
		{
			// Up is checked first; with cooldown, disabled then blocks the down check in the same
			// frame.
			if(!disabled && Input.GetAxisRaw(axisName) > 0.1f && targetUp != null)
			{
				UICamera.selectedObject = targetUp.gameObject;
				if (cooldown)
				{
					disabled = true;
				}
			}
			if(!disabled && Input.GetAxisRaw(axisName) < -0.1f && targetDown != null)
			{
				UICamera.selectedObject = targetDown.gameObject;
				if(cooldown)
				{
					disabled = true;
				}
			}
			// Selection can move again only after the axis returns inside ±0.1.
			if(disabled && Input.GetAxisRaw(axisName) > -0.1f && Input.GetAxisRaw(axisName) < 0.1f)
			{
				disabled = false;
			}
		}
	}
		
}
