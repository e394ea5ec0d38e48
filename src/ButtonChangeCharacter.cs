/*
 * Button holding a character id; its click handler does nothing.
 */
using UnityEngine;

public class ButtonChangeCharacter : MonoBehaviour {

	public int characterId;

	void OnClick()
	{
	}
}
