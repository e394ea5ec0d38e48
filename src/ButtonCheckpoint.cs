/*
 * On click, calls CharacterManager.ReturnToCheckpoint with the restartLevel flag.
 */
using UnityEngine;

public class ButtonCheckpoint : MonoBehaviour {

	public bool restartLevel;

	void OnClick()
	{
		CharacterManager.ReturnToCheckpoint(restartLevel);
	}
}
