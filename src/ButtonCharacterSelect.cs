/*
 * Character portrait button that checks the save data for its character's unlock and tints itself
 * white when unlocked, or gray and black when locked. It reports hover and click to the
 * CharacterSelect component on the SelectScreen object. Hovering updates the character box with
 * the unlock state. Clicking selects unlocked characters only and tints the portrait cyan.
 */
using UnityEngine;

public class ButtonCharacterSelect : MonoBehaviour 
{
	public int characterId;
	public bool isUnlocked;

	private UIImageButton uiImageButton;
	private UIButtonScale uiButtonScale;

	public UISprite spriteCharacter;
	public UISprite spriteBackground;

	void Start()
	{
		uiImageButton = GetComponent("UIImageButton") as UIImageButton;
		uiButtonScale = GetComponent("UIButtonScale") as UIButtonScale;

		CharacterIsUnlocked();
		UpdatePortrait();

		// A button that already holds UI selection at start gets no hover event, so it fills the
		// character box here.
		if(UICamera.selectedObject == gameObject)
		{
			GameObject.Find("SelectScreen").GetComponent<CharacterSelect>().UpdateCharacterBox(characterId, true);
		}
	}

	/// <summary>
	/// Sets isUnlocked to whether characterId appears in the saved unlockedCharacters list,
	/// stopping at the first match.
	/// </summary>
	void CharacterIsUnlocked()
	{
		foreach(int lockedCharacter in SaveData.current.unlockedCharacters)
		{
			if(lockedCharacter == characterId)
			{
				isUnlocked = true;
				return;
			}
		}

		isUnlocked = false;
	}

	void UpdatePortrait()
	{
		if(isUnlocked)
		{
			SetUnlocked();
		}
		else
		{
			SetLocked();
		}
	}

	void SetLocked()
	{
		spriteBackground.color = Color.gray;
		spriteCharacter.color = Color.black;
	}

	void SetUnlocked()
	{
		spriteBackground.color = Color.white;
		spriteCharacter.color = Color.white;
	}

	void OnClick()
	{
		if(isUnlocked)
		{
			GameObject.Find("SelectScreen").GetComponent<CharacterSelect>().SelectCharacter(characterId);
			spriteBackground.color = Color.cyan;
			spriteCharacter.color = Color.cyan;
		}
	}

	void OnHover()
	{
		if(isUnlocked)
		{
			GameObject.Find("SelectScreen").GetComponent<CharacterSelect>().UpdateCharacterBox(characterId, true);
		}
		else
		{
			GameObject.Find("SelectScreen").GetComponent<CharacterSelect>().UpdateCharacterBox(characterId, false);
		}
	}
}
