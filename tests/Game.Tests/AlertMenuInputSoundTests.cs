/*
 * Integration tests for alerts, pause alerts, milestones, button-label text, menus, key remapping,
 * input-device detection, a cheat, audio replacement and the website button, each driving game
 * components through simulated frames, time and input. Each test builds only the objects it needs
 * with the shared Build helper, then advances the game with Frames or Engine.Run and checks the
 * visible result. Input is fed through Input.Press and Input.SetAxis before the frame that should
 * react to it. The constructor resets the static pause and device flags because they outlive each
 * test.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AlertMenuInputSoundTests : Scene
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test and clears pause
	/// and gamepad state a previous test may have left behind.
	/// </summary>
	public AlertMenuInputSoundTests()
	{
		Build<InputSetup>("Input");
		PauseGame.Pause(false);
		PauseGame.pauseDisable = false;
		DetectInput.gamepad = false;
	}

	/// <summary>
	/// The `as` cast gives null when T is not a PanelFade, so only fading panels get their panel
	/// field linked back to the UIPanel.
	/// </summary>
	static UIPanel Panel<T>(string name, Transform parent) where T : Component
	{
		UIPanel panel = Build<UIPanel>(name, null, parent);
		PanelFade fade = panel.gameObject.AddComponent<T>() as PanelFade;
		if (fade != null) fade.panel = panel;
		return panel;
	}

	/// <summary>
	/// Every alert widget sits under one root kept by DontDestroyOnLoad, so the alert manager and
	/// its boxes survive the level load in the first test; the giant-alert panel and label are only
	/// created by name and are not assigned to any field.
	/// </summary>
	static AlertManager Alerts()
	{
		Transform root = new GameObject("_DontDestroy").transform;
		Object.DontDestroyOnLoad(root.gameObject);
		Build<LevelData>("_DataManager", null, root);
		Panel<PanelFade>("Panel_GiantAlert", root);
		Build<UILabel>("Label_GiantAlert", null, root);
		return Build<AlertManager>("Alerts", a =>
		{
			a.setAlertBox = Panel<PanelFade>("Alert", root);
			a.setMilestoneBox = Panel<PanelFade>("Milestone", root);
			a.setPauseAlertBox = Panel<PanelPause>("PauseAlert", root);
			a.setPauseAlertText = Build<UILabel>("PauseText", null, root);
			a.setTargetText = Build<UILabel>("AlertText", null, root);
			a.setMilestoneText = Build<UILabel>("MilestoneText", null, root);
			a.setMilestonePortrait = Build<UISprite>("Portrait", null, root);
			a.setUiBackground = Build<UISprite>("Background", null, root);
			a.gameObject.AddComponent<OpenMenu>().button = "Pause";
		}, root);
	}

	/// <summary>
	/// Sending OnTriggerEnter with a collider on a "Player"-tagged object mimics the player walking
	/// into the item without running physics.
	/// </summary>
	static void Touch(ItemAlert item)
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		item.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
	}

	[Fact]
	public void AnAlertFadesAndAPauseAlertHoldsTheGameUntilItsAction()
	{
		AlertManager alerts = Alerts();
		Application.LoadLevel("level1");
		Frames(1);
		// GameObject.Find returns only active objects, so after the level loads the giant-alert
		// panel is expected to be inactive or gone.
		Assert.Null(GameObject.Find("Panel_GiantAlert"));

		Touch(Build<ItemAlert>("Sign", i => { i.alertText = "Hello"; i.alertColor = Color.red; }));
		Assert.Equal("Hello", AlertManager.targetText.text);
		Assert.Equal(Color.red, alerts.setUiBackground.color);
		Engine.Run(2.5f);
		// 2.5 s after the touch the alert box is expected partway through a fade, with alpha
		// between 0.5 and 0.99.
		Assert.InRange(alerts.setAlertBox.alpha, 0.5f, 0.99f);

		AlertManager.SetGiantAlert("NORMAL", Color.white);
		Assert.Equal("NORMAL", GameObject.Find("Label_GiantAlert").GetComponent<UILabel>().text);

		Touch(Build<ItemAlert>("Stop", i => { i.alertType = ItemAlert.AlertType.PauseAlert; i.alertText = "Press {BUTTON:Jump}"; i.unpauseInput = "Jump"; }));
		// With DetectInput.gamepad false, {BUTTON:Jump} is expected to become the keyboard binding
		// Space, wrapped in a colour tag.
		Assert.Equal("Press [900D0D]Space[-]", alerts.setPauseAlertText.text);
		// Time.timeScale is only expected to reach 0 after three frames.
		Frames(3);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(alerts.setPauseAlertBox.gameObject.activeSelf);
		// Pressing Space, the key bound to the pause alert's unpauseInput "Jump", is expected to
		// restore time and hide the pause box one frame later.
		Input.Press(KeyCode.Space);
		Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(alerts.setPauseAlertBox.gameObject.activeSelf);

		Milestone milestone = Build<Milestone>("First");
		MilestoneManager.UnlockMilestone(milestone);
		Assert.True(milestone.earned && alerts.setMilestoneBox.gameObject.activeSelf);
		Assert.Equal("test", alerts.setMilestonePortrait.spriteName);
		Assert.Equal("MILESTONE!", AlertManager.milestoneText.text);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void EachLevelsMilestonesReplaceThePreviousLevels()
	{
		Milestone[] placed = null;
		Engine.buildScene = level => Build<MilestoneManager>("Milestones", m => m.milestonesTemp = placed = new[] { Build<Milestone>("A", a => a.unlockName = "first"), Build<Milestone>("B", b => b.unlockName = "jump") });
		Application.LoadLevel("level1");
		Frames(2);
		Application.LoadLevel("level2");
		Frames(2);
		Assert.Equal(placed, new List<Milestone>(MilestoneManager.milestones.Values));
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(false, "Jump: [900D0D]Space[-]\n[085d7e]style[-]")]
	[InlineData(true, "Jump: [JoystickButton0]\n[085d7e]style[-]")]
	public void ButtonTextShowsTheBoundKeyOfTheLastDeviceUsed(bool gamepad, string text)
	{
		DetectInput.gamepad = gamepad;
		// In the C# source "\\n" is a backslash followed by n; the expected text has a real
		// newline, so SetButtonText must turn those two characters into a line break and [STYLE]
		// into a colour tag.
		UILabel label = Build<UILabel>("Label", l => { l.text = "Jump: {BUTTON:Jump}\\n[STYLE]style[-]"; l.gameObject.AddComponent<SetButtonText>(); });
		Frames(1);
		Assert.Equal(text, label.text);
	}

	[Fact]
	public void AMenuOpensPausedOnItsActionAndClosesHoldingInputAFewFrames()
	{
		Build<PauseGame>("Pause");
		GameObject hud = new GameObject("HUD"), menu = new GameObject("Menu");
		UIButton resume = Build<UIButton>("Resume", null, menu.transform);
		resume.gameObject.AddComponent<ButtonOpenMenu>().toShow = hud;
		resume.GetComponent<ButtonOpenMenu>().toHide = menu;
		menu.SetActive(false);
		Build<OpenMenu>("Opener", o => { o.button = "Pause"; o.pauseGame = true; o.toShow = menu; o.toHide = hud; o.select = resume; });
		Frames(1);
		Input.Press(KeyCode.Escape);
		Frames(1);
		// One frame after Escape the opener is expected to swap HUD and menu, pause, and select
		// the Resume button.
		Assert.True(menu.activeSelf && !hud.activeSelf && PauseGame.paused);
		Assert.Equal(resume.gameObject, UICamera.selectedObject);
		Assert.Equal(0f, Time.timeScale);

		resume.SendMessage("OnClick");
		Assert.True(hud.activeSelf && !menu.activeSelf && !PauseGame.paused);
		// After the resume click pauseDisable is expected to stay true through 14 frames and clear
		// on the 15th, so input stays held for that long.
		Frames(14);
		Assert.True(PauseGame.pauseDisable);
		Frames(1);
		Assert.False(PauseGame.pauseDisable);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AKeyRemappedIsShownInItsLabel()
	{
		GameObject panel = new GameObject("Keymapping"), primary = new GameObject("PrimaryButton");
		UILabel label = Build<UILabel>("Primary", null, panel.transform);
		UIInputItem item = Build<UIInputItem>("Jump", i => { i.primaryLabel = label; i.secondaryLabel = Build<UILabel>("Secondary"); i.primaryButton = primary; i.secondaryButton = new GameObject("SecondaryButton"); }, panel.transform);
		panel.SetActive(false);
		UIInputManager manager = Build<UIInputManager>("InputManager", m => { m.panel = panel; m.items = new[] { item }; });
		Build<ButtonToggleKeymapping>("Keys", b => b.inputManager = manager).SendMessage("OnClick");
		Assert.Equal("Space", label.text);
		Frames(1);
		// A click on the primary button one frame after opening is not expected to start scanning;
		// the same click 89 frames later is.
		primary.SendMessage("OnClick");
		Assert.False(cInput.scanning);

		Frames(89);
		primary.SendMessage("OnClick");
		Input.Press(KeyCode.Z);
		Frames(1);
		// The extra 0.3 s gives the remapped key time to reach the label and its active colour.
		Engine.Run(0.3f);
		Assert.Equal("Z", label.text);
		Assert.Equal(item.activeColor, label.color);
	}

	[Fact]
	public void AGamepadThenAKeyboardIsDetected()
	{
		DetectInput detect = Build<DetectInput>("Detect");
		Object.DontDestroyOnLoad(detect.gameObject);
		Frames(1);
		Input.SetAxis("Horizontal", 0.5f);
		Frames(1);
		// A horizontal axis of 0.5 is expected to switch detection to gamepad; the Return press
		// afterwards is expected to switch it back.
		Assert.True(DetectInput.gamepad && detect.gamePadPub);
		Input.SetAxis("Horizontal", 0f);
		Frames(1);
		Input.Press(KeyCode.Return);
		Frames(1);
		Assert.False(DetectInput.gamepad || detect.gamePadPub);

		Application.LoadLevel("level1");
		Frames(1);
		// The detector survives the level load; after it, JoystickButton3 alone is not expected to
		// switch to gamepad.
		Input.Press(KeyCode.JoystickButton3);
		Frames(2);
		Assert.False(DetectInput.gamepad);
	}

	[Fact]
	public void PoAndITogetherUnlockAllOnce()
	{
		SaveLoad.NewData();
		Build<Cheat>("Cheat");
		Input.Press(KeyCode.P);
		Input.Press(KeyCode.O);
		Frames(2);
		Assert.Empty(SaveData.current.completedLevels);
		Input.Press(KeyCode.I);
		Frames(3);
		Assert.Equal(new[] { 1, 2 }, SaveData.current.completedLevels);
	}

	[Fact]
	public void PReplacesTheSoundsWithTheWavFilesOfTheAudioFolder()
	{
		string folder = Path.Combine(Application.persistentDataPath, "_AUDIO");
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(Path.Combine(folder, "jump_0.wav"), new byte[] { 1 });
		File.WriteAllBytes(Path.Combine(folder, "jump_1.wav"), new byte[] { 1 });
		string dataPath = Application.dataPath;
		// The real dataPath is restored before any assert, so a failing assert cannot leave later
		// tests with the changed path.
		Application.dataPath = Application.persistentDataPath + "/Data";
		AudioItem jump = new AudioItem { Name = "jump", subItems = new[] { new AudioSubItem() } };
		Build<AudioController>("AudioController", a => a.AudioCategories = new[] { new AudioCategory { Name = "SFX", AudioItems = new[] { jump } } });
		Build<levelgui>("GUI");
		Frames(1);
		Input.Press(KeyCode.P);
		Frames(1);
		Application.dataPath = dataPath;
		Assert.Equal(2, jump.subItems.Length);
		// Each wav file in the _AUDIO folder is expected to become one sub-item, named after the
		// file without its extension.
		Assert.Equal("jump_0", jump.subItems[0].Clip.name);
		Assert.Equal("jump_1", jump.subItems[1].Clip.name);
	}

	[Theory]
	[InlineData(false, "http://site/it's", null)]
	[InlineData(true, null, "window.open('http://site/it\\'s','a\\\\b')")]
	public void TheWebsiteButtonOpensItsLinkEscapedInAWebPlayer(bool web, string opened, string eval)
	{
		Application.isWebPlayer = web;
		Application.lastOpenedURL = Application.lastExternalEval = null;
		Build<ButtonWebsite>("Site", b => { b.url = "http://site/it's"; b.title = "a\\b"; }).SendMessage("OnClick");
		// isWebPlayer is reset before the asserts so a failure cannot leak it into other tests.
		Application.isWebPlayer = false;
		Assert.Equal(opened, Application.lastOpenedURL);
		// In the web case the quote in the URL is expected to be escaped as \' and the backslash
		// in the title doubled, so the title a\b appears as 'a\\b' inside window.open.
		Assert.Equal(eval, Application.lastExternalEval);
	}
}
