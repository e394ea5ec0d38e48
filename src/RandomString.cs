/*
 * Shows one random entry of strings in uiLabel at start; the integer Random.Range excludes Length.
 */
using UnityEngine;

public class RandomString : MonoBehaviour 
{
	public string[] strings;
	public UILabel uiLabel;
	
	// Use this for initialization
	void Start () 
	{
		uiLabel.text = strings[ Random.Range( 0, strings.Length ) ];
	}
}
