/*
 * On Start, copies its inspector flag into the shared StyleManager.stylesEnabled setting.
 */
using UnityEngine;

public class DisableStyles : MonoBehaviour 
{
	public bool enableStyles = true;
	
	void Start()
	{
		StyleManager.stylesEnabled = enableStyles;
	}
}
