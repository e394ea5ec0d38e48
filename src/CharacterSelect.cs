/*
 * Runs the character-picking half of the selection screen. It finds its labels, sliders, panels
 * and sprites by GameObject name once, then tracks in currentlySetting which of up to three slots
 * is being filled. SelectCharacter stores each pick, moves focus to the next slot, and after the
 * last slot clears settingCharacters and hands over to StyleSelect on the same object.
 * CancelSelection steps back one slot or leaves for the start menu. UpdateCharacterBox fills the
 * current slot and the bio panel from allCharacterInfo.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {

	/// <summary>
	/// Indexed by characterId - 1, so id 1 reads element 0.
	/// </summary>
	public CharacterSelectInfo[] allCharacterInfo = new CharacterSelectInfo[16];
	public int[] selectedCharacters = new int[3];
	private UILabel[] labelSelecting = new UILabel[3];
	/// <summary>
	/// In the name labels and the four slider arrays, index 3 is the bio panel and indices 0 to 2
	/// are the three slot boxes.
	/// </summary>
	private UILabel[] labelCharacterNames = new UILabel[4];
	private UIPanel[] panelStats = new UIPanel[3];
	private UIPanel[] panelLocked = new UIPanel[3];

	public UISprite[] spritePortraits = new UISprite[3];
	private UISprite[] spriteBg = new UISprite[3];
	private UISlider[] sliderPower = new UISlider[4];
	private UISlider[] sliderSpeed = new UISlider[4];
	private UISlider[] sliderLife = new UISlider[4];
	private UISlider[] sliderLuck = new UISlider[4];
	/// <summary>
	/// Slider colours: indices 0 to 3 go with the values 0.05, 0.25, 0.5 and 0.75, and index 4
	/// covers every other value.
	/// </summary>
	public Color[] sliderColors = new Color[5];
	/// <summary>
	/// Stays true while each pick matches the saved active character for its slot. While it is
	/// true, the next slot's hover starts on the saved character instead of the one just picked.
	/// </summary>
	private bool selectingLastUsed = true;

	public int currentlySetting;
	public bool settingCharacters = true;
	/// <summary>
	/// The number of slots to fill: the unlocked character count, capped at 3.
	/// </summary>
	private int numberToSelect;

	//bio
	private UILabel bioNotes;
	private UILabel bioSpecialNotes;
	private UISprite spriteSpecial;
	private UISprite spriteBioPort;

	private bool itemsGrabbed;

	void Start() {
		GrabAllItems ();
	}

	private void GrabAllItems() {

		// UpdateCharacterBox can run before Start, so this guard keeps the lookup to one run.
		if(itemsGrabbed) {
			return;
		}

		itemsGrabbed = true;
		// Replaces the array at runtime, so picks begin at 0 whatever the inspector held.
		selectedCharacters = new int[3];

		labelSelecting[0] = GameObject.Find("AC0_Selecting").GetComponent<UILabel>();
		labelSelecting[1] = GameObject.Find("AC1_Selecting").GetComponent<UILabel>();
		labelSelecting[2] = GameObject.Find("AC2_Selecting").GetComponent<UILabel>();

		sliderPower[0] = GameObject.Find("AC0_Power").GetComponent<UISlider>();
		sliderPower[1] = GameObject.Find("AC1_Power").GetComponent<UISlider>();
		sliderPower[2] = GameObject.Find("AC2_Power").GetComponent<UISlider>();
		sliderPower[3] = GameObject.Find ("bio_Power").GetComponent<UISlider>();
		sliderSpeed[0] = GameObject.Find("AC0_Speed").GetComponent<UISlider>();
		sliderSpeed[1] = GameObject.Find("AC1_Speed").GetComponent<UISlider>();
		sliderSpeed[2] = GameObject.Find("AC2_Speed").GetComponent<UISlider>();
		sliderSpeed[3] = GameObject.Find ("bio_Speed").GetComponent<UISlider>();
		sliderLife[0] = GameObject.Find("AC0_Life").GetComponent<UISlider>();
		sliderLife[1] = GameObject.Find("AC1_Life").GetComponent<UISlider>();
		sliderLife[2] = GameObject.Find("AC2_Life").GetComponent<UISlider>();
		sliderLife[3] = GameObject.Find ("bio_Life").GetComponent<UISlider>();
		sliderLuck[0] = GameObject.Find("AC0_Luck").GetComponent<UISlider>();
		sliderLuck[1] = GameObject.Find("AC1_Luck").GetComponent<UISlider>();
		sliderLuck[2] = GameObject.Find("AC2_Luck").GetComponent<UISlider>();
		sliderLuck[3] = GameObject.Find ("bio_Luck").GetComponent<UISlider>();

		panelStats[0] = GameObject.Find("panelStats0").GetComponent<UIPanel>();
		panelStats[1] = GameObject.Find("panelStats1").GetComponent<UIPanel>();
		panelStats[2] = GameObject.Find("panelStats2").GetComponent<UIPanel>();

		// Only slots 1 and 2 have locked panels. Element 0 stays null, and LockUnusedBoxes never
		// reads it.
		panelLocked[1] = GameObject.Find("panelLocked1").GetComponent<UIPanel>();
		panelLocked[2] = GameObject.Find("panelLocked2").GetComponent<UIPanel>();
		
		labelCharacterNames[0] = GameObject.Find("AC0_CharacterName").GetComponent<UILabel>();
		labelCharacterNames[1] = GameObject.Find("AC1_CharacterName").GetComponent<UILabel>();
		labelCharacterNames[2] = GameObject.Find("AC2_CharacterName").GetComponent<UILabel>();
		labelCharacterNames[3] = GameObject.Find("bio_CharacterName").GetComponent<UILabel>();

		bioNotes = GameObject.Find ("bioNotes").GetComponent<UILabel>();
		bioSpecialNotes = GameObject.Find ("bioSpecialNotes").GetComponent<UILabel>();
		spriteSpecial = GameObject.Find ("sprSpecial").GetComponent<UISprite>();
		spriteBioPort = GameObject.Find ("sprBioPort").GetComponent<UISprite>();

		spritePortraits[0] = GameObject.Find("AC0_Portrait").GetComponent<UISprite>();
		spritePortraits[1] = GameObject.Find("AC1_Portrait").GetComponent<UISprite>();
		spritePortraits[2] = GameObject.Find("AC2_Portrait").GetComponent<UISprite>();

		spriteBg[0] = GameObject.Find("sprAC0_BG").GetComponent<UISprite>();
		spriteBg[1] = GameObject.Find("sprAC1_BG").GetComponent<UISprite>();
		spriteBg[2] = GameObject.Find("sprAC2_BG").GetComponent<UISprite>();

		// The slot count has to be known before unused boxes are locked.
		CheckUnlockedCharacters();
		LockUnusedBoxes();

		// Focus starts on the button of the first saved active character.
		SetHoveringCharacter(SaveData.current.activeCharacters[0]);
		SetActiveSelection();
		// The bio panel is hidden only after its widgets are found, because GameObject.Find does
		// not return inactive objects.
		GameObject.Find("panelBio").SetActive(false);

		itemsGrabbed = true;
	}

	public void CancelSelection() {
		// With two slots filled, currentlySetting drops from 2 to 1, slot 1 is cleared, and focus
		// returns to the character that slot held.
		if(currentlySetting > 0) {
			AudioController.Play("menuBack", transform);
			currentlySetting--;
			int previouslySetChar = selectedCharacters[currentlySetting];
			selectedCharacters[currentlySetting] = 0;
			SetHoveringCharacter(previouslySetChar);
			SetActiveSelection();
		}
		else {
			// Cancelling at the first slot leaves for the start menu.
			Application.LoadLevel("startMenu");
		}
	}

	private void CheckUnlockedCharacters() {
		if(SaveData.current.unlockedCharacters.Count < 3) {
			numberToSelect = SaveData.current.unlockedCharacters.Count;
		}
		else {
			numberToSelect = 3;
		}
	}

	private void LockUnusedBoxes() {
		// One slot locks and greys boxes 1 and 2, two slots lock only box 2, and three lock none.
		// Any other count, including 0, changes nothing.
		switch(numberToSelect) {
		case 1:
			panelLocked[1].gameObject.SetActive(true);
			spriteBg[1].color = new Color(0.28f,0.28f,0.28f);
			panelLocked[2].gameObject.SetActive(true);
			spriteBg[2].color = new Color(0.28f,0.28f,0.28f);
			break;
		case 2:
			panelLocked[1].gameObject.SetActive(false);
			panelLocked[2].gameObject.SetActive(true);
			spriteBg[2].color = new Color(0.28f,0.28f,0.28f);
			break;
		case 3:
			panelLocked[1].gameObject.SetActive(false);
			panelLocked[2].gameObject.SetActive(false);
			break;
		}
	}

	public void SelectCharacter(int characterId) {
		//make sure haven't already selected
		foreach(int i in selectedCharacters) {
			if(i == characterId) {
				return;
			}
		}
		// Runs before currentlySetting moves on, so the box for the slot being filled gets the
		// details.
		UpdateCharacterBox(characterId, true);

		selectedCharacters[currentlySetting] = characterId;

		// A pick that differs from the saved one stops later slots from starting their hover on
		// saved characters.
		if(SaveData.current.activeCharacters[currentlySetting] != characterId) {
			selectingLastUsed = false;
		}

		// The saved active list is written on each pick. CancelSelection clears only
		// selectedCharacters, so a cancelled pick stays in the save data.
		SaveData.current.activeCharacters[currentlySetting] = characterId;

		currentlySetting++;

		// With 2 unlocked characters, the second pick makes currentlySetting 2, which ends
		// character selection.
		if(currentlySetting >= numberToSelect) {
			settingCharacters = false;
			GetComponent<StyleSelect>().SwitchToStyles();
		}
		else {
			int hoverSelection = characterId;
			if(selectingLastUsed) {
				hoverSelection = SaveData.current.activeCharacters[currentlySetting];
			}
			SetHoveringCharacter(hoverSelection);
			SetActiveSelection();
		}
	}

	//sets information for the bottom box, the bio box, and the selecting thing
	public void UpdateCharacterBox(int characterId, bool unlocked) {
		// This can be called before Start, so it runs the one-time lookup itself.
		if(!itemsGrabbed) {
			GrabAllItems();
		}

		// Once style selection has begun, hovers no longer change the character boxes.
		if(!settingCharacters)
			return;

		string characterName;
		string bioText;
		string specialText;

		float speed;
		float power;
		float life;
		float luck;

		// Locked characters keep their portrait, special and bio sprite names but are blacked out,
		// with question marks and zero stats.
		if(unlocked) {
			spritePortraits[currentlySetting].color = Color.white;
			characterName = allCharacterInfo[characterId - 1].characterName;
			bioText = allCharacterInfo[characterId - 1].GetComponent<Bio>().bio;
			specialText = allCharacterInfo[characterId -1].specialNotes;
			spriteBioPort.color = new Color(1, 1, 1, 0.9f);

			speed = allCharacterInfo[characterId - 1].speed;
			power = allCharacterInfo[characterId - 1].power;
			life = allCharacterInfo[characterId - 1].life;
			luck = allCharacterInfo[characterId - 1].luck;
		}
		else {
			spritePortraits[currentlySetting].color = Color.black;
			spriteBioPort.color = Color.black; 
			characterName = "? ? ?";
			bioText = "? ? ?";
			specialText = "? ? ?";
			speed = 0;
			power = 0;
			life = 0;
			luck = 0;
		}

		// Both branches reach these lookups, so characterId must index allCharacterInfo even for a
		// locked character.
		spritePortraits[currentlySetting].spriteName = allCharacterInfo[characterId - 1].portraitName;
		labelCharacterNames[currentlySetting].text = characterName;
		// Every update writes the slot box and the bio panel's copy together.
		labelCharacterNames[3].text = characterName;
		bioNotes.text = bioText;
		bioSpecialNotes.text = specialText;
		spriteSpecial.spriteName = allCharacterInfo[characterId -1].specialName;
		spriteBioPort.spriteName = allCharacterInfo[characterId -1].bioPortraitName;

		UpdateSlider(sliderSpeed[currentlySetting], speed);
		UpdateSlider(sliderPower[currentlySetting], power);
		UpdateSlider(sliderLife[currentlySetting], life);
		UpdateSlider(sliderLuck[currentlySetting], luck);

		UpdateSlider(sliderSpeed[3], speed);
		UpdateSlider(sliderPower[3], power);
		UpdateSlider(sliderLife[3], life);
		UpdateSlider(sliderLuck[3], luck);
	}

	private void UpdateSlider(UISlider slider, float value) {
		slider.sliderValue = value;

		Color newColor;
		// The colour is picked by exact value match. A locked character's 0 matches none of the
		// four values and gets sliderColors[4].
		if(slider.sliderValue == 0.05f) {
			newColor = sliderColors[0];
		}
		else if(slider.sliderValue == 0.25f) {
			newColor = sliderColors[1];
		}
		else if(slider.sliderValue == 0.50f) {
			newColor = sliderColors[2];
		}
		else if(slider.sliderValue == 0.75f) {
			newColor = sliderColors[3];
		}
		else {
			newColor = sliderColors[4];
		}
		
		// The tint goes on the UISprite of the slider's foreground object.
		slider.foreground.GetComponent<UISprite>().color = newColor;
	}

	private void SetActiveSelection() {
		// Uses the current slot. The overload below takes the slot as an argument.
		SetActiveSelection(this.currentlySetting);
	}
	private void SetActiveSelection(int currentlySetting) {
		UpdateSelectingText(currentlySetting);
		UpdateNameText(currentlySetting);
		UpdatePortraits(currentlySetting);
		UpdateStatPanels(currentlySetting);
	}

	private void UpdateSelectingText(int currentlySetting) {
		int i = 0;
		foreach(UILabel sel in labelSelecting) {
			// Only the current slot shows its selecting label.
			if(i == currentlySetting)
				sel.gameObject.SetActive(true);
			else
				sel.gameObject.SetActive(false);
			i++;
		}
	}

	private void UpdateNameText(int currentlySetting) {
		int i = 0;
		foreach(UILabel label in labelCharacterNames) {
			// Slots up to the current one show their names. Index 3, the bio label, is never
			// hidden here.
			if(i <= currentlySetting)
				label.gameObject.SetActive(true);
			else if (i != 3)
				label.gameObject.SetActive(false);
			i++;
		}
	}

	private void UpdatePortraits(int currentlySetting) {
		int i = 0;
		foreach(UISprite sprite in spritePortraits) {
			if(i <= currentlySetting)
				sprite.gameObject.SetActive(true);
			else
				sprite.gameObject.SetActive(false);
			i++;
		}
	}

	private void UpdateStatPanels (int currentlySetting) {
		int i = 0;
		foreach(UIPanel panel in panelStats) {
			if(i <= currentlySetting)
				panel.gameObject.SetActive(true);
			else
				panel.gameObject.SetActive(false);
			i++;
		}
	}

	private void SetHoveringCharacter(int characterId) {
		// Buttons are found by "btnChar" plus the id, for example btnChar2.
		GameObject characterGO = GameObject.Find("btnChar" + characterId);

		// A missing button falls back to btnChar1.
		if(characterGO == null) {
			print ("Not found, setting char1");
			characterGO = GameObject.Find("btnChar1").gameObject;
		}

		// Makes that button the UICamera's selected object.
		UICamera.selectedObject = characterGO;
	}

}
