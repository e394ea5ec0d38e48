/*
 * On click, loads the scene named targetLevel.
 */
using UnityEngine;

public class ButtonLoadScene : MonoBehaviour
{
	public string targetLevel;

	void OnClick()
	{
		Application.LoadLevel(targetLevel);
	}
}
