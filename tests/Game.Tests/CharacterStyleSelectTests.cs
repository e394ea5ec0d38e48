/*
 * Integration tests for the character and style select screen: picking characters, locked
 * characters, picking a style, and stepping back with the back key. SelectScreen builds every
 * widget CharacterSelect looks up by name, three character buttons, two style buttons and two
 * camera triggers, then runs one frame. The tests drive it with OnHover and OnClick messages and
 * check labels, sliders, selection, the saved active characters and styles, the camera position
 * and the level loaded. The constructor starts fresh save data with character 3 unlocked, so
 * character 2 stays locked.
 */
using UnityEngine;
using Xunit;

public class CharacterStyleSelectTests : Scene
{
	readonly Transform cam;

	public CharacterStyleSelectTests()
	{
		SaveLoad.NewData();
		SmoothCamera2D.currentTriggerId = 0;
		UICamera.selectedObject = null;
		SaveData.current.unlockedCharacters.Add(3);
		Build<InputSetup>("InputSetup");
		cam = Build<Camera>("Main Camera", c => c.tag = "MainCamera").transform;
	}

	/// <summary>
	/// Each trigger uses JustMove with a one-second move to its child pose at x; ids 1 and 2 are
	/// distinct from the constructor's current id 0, so both can fire.
	/// </summary>
	static void Trigger(string name, int id, float x)
	{
		CamControl trigger = Build<CamControl>(name, c => { c.triggerId = id; c.mode = CamControl.Mode.JustMove; c.time = 1f; });
		Build<Camera>("pose", c => c.transform.position = new Vector3(x, 0f, -10f), trigger.transform);
	}

	static void Slider(string name)
	{
		Transform fg = Build<UISprite>(name + "_Fg").transform;
		Build<UISlider>(name, s => s.foreground = fg);
	}

	static CharacterSelectInfo Character(int id)
	{
		CharacterSelectInfo info = Build<CharacterSelectInfo>("info" + id, i => { i.characterName = "Char" + id; i.power = 0.25f; i.speed = 0.5f; });
		info.gameObject.AddComponent<Bio>().bio = "bio" + id;
		Build<ButtonCharacterSelect>("btnChar" + id, b => { b.characterId = id; b.spriteCharacter = Build<UISprite>("spr" + id); b.spriteBackground = Build<UISprite>("bg" + id); });
		return info;
	}

	// The select scene: the named widgets CharacterSelect finds, character buttons 1-3, style buttons 0-1 and the camera triggers.
	static CharacterSelect SelectScreen()
	{
		for (int i = 0; i < 3; i++)
		{
			foreach (string part in new[] { "_Selecting", "_CharacterName" }) Build<UILabel>("AC" + i + part);
			foreach (string stat in new[] { "_Power", "_Speed", "_Life", "_Luck" }) Slider("AC" + i + stat);
			Build<UIPanel>("panelStats" + i);
			Build<UISprite>("AC" + i + "_Portrait");
			Build<UISprite>("sprAC" + i + "_BG");
		}
		foreach (string stat in new[] { "_Power", "_Speed", "_Life", "_Luck" }) Slider("bio" + stat);
		foreach (string name in new[] { "bio_CharacterName", "bioNotes", "bioSpecialNotes" }) Build<UILabel>(name);
		foreach (string name in new[] { "sprSpecial", "sprBioPort" }) Build<UISprite>(name);
		Build<UIPanel>("panelLocked1");
		Build<UIPanel>("panelLocked2");
		new GameObject("panelBio");
		CharacterSelectInfo[] infos = new CharacterSelectInfo[16];
		for (int id = 1; id <= 3; id++) infos[id - 1] = Character(id);
		for (int id = 0; id <= 1; id++)
		{
			// A for-loop variable is one variable shared by all iterations, so it is copied first
			// in case the lambda runs after the loop has moved on.
			int styleId = id;
			Build<ButtonStyleSelect>("btnStyle" + id, b => { b.styleId = styleId; b.gameObject.AddComponent<UIImageButton>(); b.spriteStyle = Build<UISprite>("sprStyle" + styleId); b.spriteBackground = Build<UISprite>("bgStyle" + styleId); });
		}
		Trigger("camTriggerCharacters", 1, 0f);
		Trigger("camTriggerStyles", 2, 20f);
		UISprite[] slots = { Build<UISprite>("styleSlot0"), Build<UISprite>("styleSlot1"), Build<UISprite>("styleSlot2") };
		CharacterSelect select = Build<CharacterSelect>("SelectScreen", c => { c.allCharacterInfo = infos; c.gameObject.AddComponent<StyleSelect>().styleSlots = slots; c.gameObject.AddComponent<SelectScreenCameraControl>(); });
		Build<CancelSelection>("Back", c => { c.keyName = "Attack"; c.characterSelect = select; c.styleSelect = select.GetComponent<StyleSelect>(); });
		Frames(1);
		return select;
	}

	static void Click(string button) { GameObject.Find(button).SendMessage("OnClick"); }

	/// <summary>
	/// X is pressed for one frame and then released so that each call counts as a new press.
	/// </summary>
	static void Back()
	{
		Input.Press(KeyCode.X);
		Frames(1);
		Input.Release(KeyCode.X);
	}

	[Fact]
	public void TwoCharactersThenAStyleLoadTheLevel()
	{
		CharacterSelect select = SelectScreen();
		Assert.Equal(GameObject.Find("btnChar1"), UICamera.selectedObject);
		// A UnityEngine.Object converts to false when null, and GameObject.Find skips inactive
		// objects, so these check which panels are active.
		Assert.False(GameObject.Find("panelBio"));
		Assert.False(GameObject.Find("panelLocked1"));
		Assert.True(GameObject.Find("panelLocked2"));
		Assert.Equal(Color.gray, GameObject.Find("bg2").GetComponent<UISprite>().color);

		GameObject.Find("btnChar3").SendMessage("OnHover", true);
		Assert.Equal("Char3", GameObject.Find("AC0_CharacterName").GetComponent<UILabel>().text);
		Assert.Equal("bio3", GameObject.Find("bioNotes").GetComponent<UILabel>().text);
		Assert.Equal(0.25f, GameObject.Find("AC0_Power").GetComponent<UISlider>().sliderValue);
		Click("btnChar3");
		Assert.Equal(1, select.currentlySetting);
		Assert.Equal(GameObject.Find("btnChar3"), UICamera.selectedObject);
		Assert.True(GameObject.Find("AC1_Selecting"));
		Assert.False(GameObject.Find("AC0_Selecting"));
		Click("btnChar1");
		// Picking 3 then 1 is expected to fill two slots and leave the third at 0, ending
		// character setting.
		Assert.Equal(new[] { 3, 1, 0 }, SaveData.current.activeCharacters);
		Assert.False(select.settingCharacters);
		Engine.Run(1.1f);
		// With character setting done, the style trigger is expected to move the camera to x 20
		// within its one-second time.
		Assert.Equal(20f, cam.position.x, 3);

		GameObject.Find("btnStyle0").SendMessage("OnHover", true);
		Assert.Equal("style0", GameObject.Find("styleSlot0").GetComponent<UISprite>().spriteName);
		Click("btnStyle0");
		// The first style slot gets style 0 and the other two stay at 999.
		Assert.Equal(new[] { 0, 999, 999 }, SaveData.current.activeStyles);
		Frames(1);
		Assert.Equal("loading", Application.loadedLevelName);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ALockedCharacterShowsUnknownAndCannotBePicked()
	{
		CharacterSelect select = SelectScreen();
		GameObject.Find("btnChar2").SendMessage("OnHover", true);
		Assert.Equal("? ? ?", GameObject.Find("AC0_CharacterName").GetComponent<UILabel>().text);
		Assert.Equal(Color.black, GameObject.Find("AC0_Portrait").GetComponent<UISprite>().color);
		Click("btnChar2");
		// A click on a locked character is expected to leave the setting index and the saved
		// characters unchanged.
		Assert.Equal(0, select.currentlySetting);
		Assert.Equal(new[] { 1, 0, 0 }, SaveData.current.activeCharacters);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TheBackKeyStepsBackAStyleThenToTheCharactersThenAPickThenToTheStartMenu()
	{
		SaveData.current.unlockedStyles.Add(1);
		CharacterSelect select = SelectScreen();
		Click("btnChar1");
		Click("btnChar3");
		Click("btnStyle1");
		Assert.Equal(1, SaveData.current.activeStyles[0]);

		Back();
		// The first back clears the chosen style back to 999 but stays on the style step.
		Assert.Equal(999, SaveData.current.activeStyles[0]);
		Assert.False(select.settingCharacters);
		Back();
		Assert.True(select.settingCharacters);
		// The second back returns to character setting at the last picked slot, reselects its
		// button and moves the camera back to x 0.
		Assert.Equal(1, select.currentlySetting);
		Assert.Equal(GameObject.Find("btnChar3"), UICamera.selectedObject);
		Engine.Run(1.1f);
		Assert.Equal(0f, cam.position.x, 3);
		Back();
		Assert.Equal(0, select.currentlySetting);
		// The third back undoes a pick without leaving the scene; only the fourth loads the start
		// menu.
		Assert.Equal("", Application.loadedLevelName);
		Back();
		Assert.Equal("startMenu", Application.loadedLevelName);
		Assert.Empty(Debug.errors);
	}
}
