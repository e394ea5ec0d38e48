/*
 * While this object holds UI selection, pressing the cInput button keyName shows one object, hides
 * another and moves selection to a given button. Each of the three targets is optional and skipped
 * when unassigned.
 */
using UnityEngine;

public class ButtonOpenOnPress : MonoBehaviour
{
	public string keyName;
	public GameObject toShow;
	public GameObject toHide;
	public UIButton select;

	void Update()
	{
		if(ThisIsSelected())
		{	
			if(KeyPressed())
			{
				ShowGo();
				HideGo();
				SetSelected();
			}
		}
	}

	void SetSelected()
	{
		if(select != null)
		{
			UICamera.selectedObject = select.gameObject;
		}
	}
		
	void ShowGo()
	{
		if(toShow != null)
		{	
			toShow.SetActive(true);
		}
	}

	void HideGo()
	{
		if(toHide != null)
		{	
			toHide.SetActive(false);
		}
	}

	bool ThisIsSelected()
	{
		return UICamera.selectedObject == gameObject;
	}

	bool KeyPressed()
	{
		return cInput.GetButtonDown(keyName);
	}
}
