/*
 * Component whose Start and Update are empty.
 */
using UnityEngine;

public class ButtonDisableMenu : MonoBehaviour
{	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
