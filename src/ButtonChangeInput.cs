/*
 * On click, asks cInput to rebind key keyNumber, passing 1 when primary is set and 2 otherwise.
 */
using UnityEngine;

public class ButtonChangeInput : MonoBehaviour {

	public int keyNumber;
	public bool primary = true;

	void OnClick()
	{
		if(primary)
		{
			cInput.ChangeKey(keyNumber, 1);
		}
		else
		{
			cInput.ChangeKey(keyNumber, 2);
		}
	}
}
