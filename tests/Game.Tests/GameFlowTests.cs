/*
 * Integration tests for the game's flow between scenes: saving and loading at boot, starting a
 * game, level buttons, next and quit buttons, the loading screen and finishing a level. Boot
 * builds the splash scene that leads to the start menu, and Engine.buildScene supplies the objects
 * of a scene when it is loaded. Tests change static level and save state, then check the scene
 * loaded, the saved data and the widgets after set frames or times. The constructor clears the
 * static save and level flags, since statics persist across the per-test instances.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameFlowTests : Scene
{
	public GameFlowTests()
	{
		SaveLoad.dataLoaded = false;
		SaveLoad.NewData();
		LevelData.resetLevel = false;
		LevelData.goToLevelSelect = false;
	}

	static SlpashScript Boot()
	{
		UIPanel panel = Build<UIPanel>("Panel");
		return Build<SlpashScript>("Splash", s => { s.panelFade = panel; s.loadNext = "startMenu"; });
	}

	static GameObject Persistent(string name)
	{
		GameObject go = new GameObject(name);
		Object.DontDestroyOnLoad(go);
		return go;
	}

	[Fact]
	public void TheSaveIsMadeAtBootSavedOnEachLoadAndReadBackAtTheNextBoot()
	{
		UILabel label = null;
		Engine.buildScene = level => { label = Build<UILabel>("Label", l => l.text = "Start"); Build<SetContinueLabel>("Load", c => c.label = label); };
		Persistent("_DontDestroy").AddComponent<SaveDataOnLoaded>();
		Boot();
		// With no save present at boot, nothing is expected to be loaded yet.
		Assert.False(SaveLoad.dataLoaded);
		SaveData.current.stamps = 42;
		SaveData.current.unlockedStyles.Add(2);
		SaveData.current.activeCharacters[1] = 3;
		LevelDataManager.SetOverworldName("levelOverworld2");
		// After 4.1 s the splash has led to the start menu, the label still reads Start, and the
		// save file is expected on disk.
		Engine.Run(4.1f);
		Assert.Equal("Start", label.text);
		Assert.True(File.Exists(Application.persistentDataPath + "/saveData.chesterIsCool"));

		Engine.Reset();
		SaveLoad.NewData();
		Engine.buildScene = level => { label = Build<UILabel>("Label", l => l.text = "Start"); Build<SetContinueLabel>("Load", c => c.label = label); };
		Boot();
		Assert.Empty(Debug.errors);
		// After a reset, a fresh boot is expected to read back every value changed before: stamps
		// 42, style 2 added to 0, character 3 in slot 1 and the overworld name.
		Assert.True(SaveLoad.dataLoaded);
		Assert.Equal(42, SaveData.current.stamps);
		Assert.Equal(new[] { 0, 2 }, SaveData.current.unlockedStyles);
		Assert.Equal(new[] { 1, 3, 0 }, SaveData.current.activeCharacters);
		Assert.Equal("levelOverworld2", SaveData.current.levelDataManager.overworldName);
		Engine.Run(4.1f);
		Assert.Equal("Continue", label.text);

		Build<ButtonDeleteSaveData>("Delete", b => b.startLabel = label).SendMessage("OnClick");
		// Deleting the save is expected to reset the label and the stamps.
		Assert.Equal("Start", label.text);
		Assert.Equal(0, SaveData.current.stamps);

		// A save that cannot be read starts new data, and the next load saves over it.
		Engine.Reset();
		SaveLoad.dataLoaded = false;
		File.WriteAllText(Application.persistentDataPath + "/saveData.chesterIsCool", "corrupt");
		Persistent("_DontDestroy").AddComponent<SaveDataOnLoaded>();
		Boot();
		Engine.Run(4.1f);
		Assert.Empty(Debug.errors);
		Assert.Equal("startMenu", Application.loadedLevelName);
		// After the unreadable file, the boot still reaches the start menu with no errors but
		// nothing is loaded; a direct Load afterwards is expected to succeed.
		Assert.False(SaveLoad.dataLoaded);
		SaveLoad.Load();
		Assert.True(SaveLoad.dataLoaded);
	}

	[Fact]
	public void StartGameResetsTheStateKeepsItAndLoadsTheFirstLevel()
	{
		gamestate.Instance.setLevel("Level 5");
		gamestate.Instance.addStamps(7);
		Build<gamestart>("Start");
		Frames(1);
		GUI.Click("Start Game");
		Frames(1);
		// Start Game is expected to load level0 and reset the level and stamps set before the
		// click.
		Assert.Equal("level0", Application.loadedLevelName);
		Assert.Equal("Level 0", gamestate.Instance.getLevel());
		Assert.Equal(0, gamestate.Instance.getStamps());
	}

	static void LevelSelectScene()
	{
		Persistent("_DontDestroy");
		Build<LevelData>("_DataManager", null, GameObject.Find("_DontDestroy").transform);
		Build<AllLevelDetails>("_LevelDetails");
		Frames(1);
	}

	/// <summary>
	/// The frame after building lets the button run its setup before it is clicked.
	/// </summary>
	static ButtonLoadLevel LevelButton(string details, bool overworld = false, bool characterSelect = true)
	{
		UILabel text = Build<UILabel>("Text"), locked = Build<UILabel>("Locked");
		UIButton button = Build<UIButton>("Button");
		ButtonLoadLevel load = Build<ButtonLoadLevel>("Level", b => { b.levelDetailsName = details; b.textLevel = text; b.textLocked = locked; b.uiButton = button; b.loadOverworld = overworld; b.characterSelect = characterSelect; });
		Frames(1);
		return load;
	}

	[Fact]
	public void ALevelButtonSetsTheLevelThenLoadsTheSelectScreen()
	{
		LevelSelectScene();
		ButtonLoadLevel button = LevelButton("level1");
		Assert.Equal(button.textLevel.gameObject, button.uiButton.tweenTarget);
		button.SendMessage("OnClick");
		Assert.Equal("level1", LevelData.nextLevel);
		// level1 is expected to set level id 1, the level type and the general setting, with END
		// as the level after it.
		Assert.Equal("END", LevelData.levelAfter);
		Assert.Equal(1, LevelData.levelId);
		Assert.Equal(LevelDataManager.LevelType.level, SaveData.current.levelDataManager.levelType);
		Assert.Equal("general", StyleManager.levelSetting);
		Engine.Run(0.7f);
		// The select screen is expected to load between 0.7 s and 0.8 s after the click.
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("selectChesters", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(true, true, "loadingQuick")]
	[InlineData(false, false, "loading")]
	public void ALevelButtonLoadsTheOverworldQuicklyOrSkipsTheSelectScreen(bool overworld, bool characterSelect, string scene)
	{
		LevelSelectScene();
		LevelButton(overworld ? "levelOverworld" : "level1", overworld, characterSelect).SendMessage("OnClick");
		Engine.Run(0.8f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(overworld ? LevelDataManager.LevelType.overworld : LevelDataManager.LevelType.level, SaveData.current.levelDataManager.levelType);
	}

	[Fact]
	public void NextLevelAfterTheLastGoesToTheDemoEndElseToTheNextLevelsSelectScreen()
	{
		LevelSelectScene();
		ButtonNextLevel next = Build<ButtonNextLevel>("Next");
		LevelData.levelAfter = "level1";
		next.SendMessage("OnClick");
		Frames(1);
		// A level after of level1 loads that level's select screen and takes level1's own next,
		// END, so the second click is expected to reach the demo end.
		Assert.Equal("selectChesters", Application.loadedLevelName);
		Assert.Equal("END", LevelData.levelAfter);
		Build<ButtonNextLevel>("Next").SendMessage("OnClick");
		Frames(1);
		Assert.Equal("demoEnd", Application.loadedLevelName);
	}

	[Fact]
	public void QuittingALevelReturnsToItsOverworldAndQuittingTheOverworldToTheStartMenu()
	{
		LevelSelectScene();
		Resources.Load<LevelDetails>("LevelData/level1").SetLevel();
		ButtonQuitLevel quit = Build<ButtonQuitLevel>("Quit");
		quit.SendMessage("OnClick");
		Frames(1);
		// Quitting from level1 is expected to go through quick loading to the overworld; quitting
		// from the overworld goes to the start menu.
		Assert.Equal("loadingQuick", Application.loadedLevelName);
		Assert.Equal("levelOverworld", LevelData.nextLevel);
		Assert.Equal(LevelDataManager.LevelType.overworld, SaveData.current.levelDataManager.levelType);
		quit = Build<ButtonQuitLevel>("Quit");
		quit.SendMessage("OnClick");
		Frames(1);
		Assert.Equal("startMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheLoadingScreenFillsUpLoadsTheLevelStartsItsObjectsInOrderAndResetsIt()
	{
		GameObject camera = Persistent("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AmplifyColorEffect>();
		Build<LevelData>("_DataManager", null, Persistent("_DontDestroy").transform);
		StyleManager styles = Build<StyleManager>("_StyleManager", s => { s.setMainCamera = camera; s.planeNamesGeneral = new string[0]; s.gameObject.AddComponent<OverlayAdjust>(); s.gameObject.AddComponent<FocusAdjust>(); });
		Object.DontDestroyOnLoad(styles);
		Frames(1);
		Resources.Load<LevelDetails>("LevelData/level1").SetLevel();

		foreach (string name in new[] { "playableObjects", "loadingObjects", "loadedObjects" }) new GameObject(name);
		UILabel playable = Build<UILabel>("LabelPlayable", l => l.color = Color.gray), full = Build<UILabel>("LabelFull", l => l.color = Color.gray);
		Build<UILabel>("LabelFramerate");
		UISlider slider = Build<UISlider>("ProgressSlider");
		UISprite background = Build<UISprite>("Background");
		Build<ColorShiftUISprite>("sprBg", c => { c.uiSprite = background; c.colors = new[] { Color.black, Color.gray, Color.white }; });
		Build<LoadNext>("LoadNext");

		StyleObjects[] started = new StyleObjects[3];
		StyleChangeController target = null;
		Engine.buildScene = level =>
		{
			new GameObject("LoadingUIRoot");
			target = Build<StyleChangeController>("TweenTarget", t => t.tag = "TweenTarget");
			Build<StyleChangeController>("noTweenTarget");
			// Platforms are built in reverse order, 2 to 0, so the final assert shows that the
			// controller lists them by loadOrder and not by build order.
			for (int i = 2; i >= 0; i--)
			{
				// The loop variable is copied so the lambda reads this iteration's value even if
				// it runs later.
				int order = i;
				started[i] = Build<StyleObjects>("Platform" + i, s => s.gameObject.AddComponent<StyleObjectsCreate>().loadOrder = order);
				started[i].GetComponent<StyleObjectsCreate>().lastLoad = 3;
				GameObject child = new GameObject("Sketch");
				child.transform.parent = started[i].transform;
				Build<StyleObject>("Sprite", null, child.transform).gameObject.AddComponent<MeshRenderer>();
			}
			Build<PlayMusic>("Music", m => m.songName = "levelSong", new GameObject("World").transform);
			Build<LoadingManager>("LoadingManager");
		};

		Frames(3);
		// Three frames in, the progress bar is expected to be partly filled and the playable label
		// not yet white.
		Assert.InRange(slider.sliderValue, 0.01f, 0.27f);
		Assert.NotEqual(Color.white, playable.color);
		Frames(1);
		// On the fourth frame level1 is expected to load and start its music.
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.True(AudioController.IsPlaying("levelSong"));
		Frames(1);
		Assert.Equal(Color.white, playable.color);
		Assert.Equal(Color.white, full.color);
		// One frame after the load every indicator is expected full: both labels white, the slider
		// at 1 and the background at its last colour.
		Assert.Equal(1f, slider.sliderValue);
		Assert.Equal(Color.white, background.color);
		Assert.Equal(started, target.styleObjects.ToArray());
		Assert.True(started[0].objects[0].renderer.enabled);
		Assert.NotNull(GameObject.Find("LoadingUIRoot"));
		Input.Press(KeyCode.Space);
		// Space is expected to remove the loading UI and the loading manager within two frames.
		Frames(2);
		Assert.Null(GameObject.Find("LoadingUIRoot"));
		Assert.Null(GameObject.Find("LoadingManager"));
	}

	[Fact]
	public void TheEndOfALevelRecordsItFadesInThePanelAndGoesOnToTheLevelSelect()
	{
		Pool("Effect", "cupcakeFlame", "cake_catch");
		UIPanel panel = Build<UIPanel>("LevelComplete", p => { p.gameObject.AddComponent<PanelFade>().panel = p; p.gameObject.AddComponent<LevelCompletePanel>(); });
		AlertManager.panelLevelComplete = panel;
		panel.gameObject.SetActive(false);
		Build<ButtonLoadScene>("GoOn", b => { b.targetLevel = "levelOverworld"; b.gameObject.AddComponent<ButtonGoToLevelSelect>(); });
		LevelData.levelId = 1;
		Transform holder = new GameObject("Cake").transform;
		ItemEndLevel cake = Build<ItemEndLevel>("Item", i => { i.pickupEffect = "cake"; i.pooled = false; i.effectPoint = i.transform; }, holder);
		Frames(1);

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		cake.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Assert.Contains(1, SaveData.current.completedLevels);
		Assert.True(panel.gameObject.activeSelf);
		// Touching the cake is expected to record level 1, show the panel, put the player in the
		// switching state and hide the cake's holder.
		Assert.Equal(PlayerBase.State.Switching, PlayerBase.state);
		Assert.False(holder.gameObject.activeSelf);
		Engine.Run(0.95f);
		// The overworld is expected to load between 0.95 s and 1.05 s after the touch.
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("levelOverworld", Application.loadedLevelName);
		Assert.Empty(Debug.errors);
	}
}
