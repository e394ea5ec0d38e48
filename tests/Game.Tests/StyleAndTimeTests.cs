/*
 * Builds a level scene with a camera, alerts and a StyleManager, then checks how style changes
 * from keys, a button, level resets and DisableStyles reach world objects, camera effects and time
 * scale. The constructor resets the save data and the static StyleManager, pause and alert
 * settings, since these outlive each test. Key presses for one frame and releases for one. Every
 * test ends by asserting that no errors were logged.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StyleAndTimeTests : Scene
{
	GameObject cam;
	StyleManager manager;

	public StyleAndTimeTests()
	{
		SaveLoad.NewData();
		// A fresh required-styles list; one test adds style 1 to it before calling Level.
		LevelData.requiredStyles = new List<int>();
		StyleManager.levelSetting = "general";
		StyleManager.loadGeneral = true;
		StyleManager.stylesEnabled = true;
		StyleManager.worldTimeScale = 1f;
		PauseGame.pauseDisable = false;
		AlertManager.giantAlertBox = null;
	}

	static PanelFade Panel(string name)
	{
		return Build<PanelFade>(name, f => f.panel = f.gameObject.AddComponent<UIPanel>());
	}

	// The level's scene: the main camera with its effects, the data manager, the alerts and the
	// style manager, which starts, then loads the level's styles as LoadNext does and takes the
	// save's first active style at the level's ResetLevel.
	void Level(int[] active, params int[] unlocked)
	{
		SaveData.current.activeStyles = active;
		SaveData.current.unlockedStyles = new List<int>(unlocked);
		// The camera carries every effect that the style manager and its helper components reach
		// through it.
		cam = new GameObject("Main Camera", typeof(Camera), typeof(AmplifyColorEffect), typeof(ImageRefractionEffect), typeof(ColorCorrectionCurves), typeof(ScreenOverlay), typeof(DepthOfField34));
		cam.tag = "MainCamera";
		new GameObject("_DataManager", typeof(LevelData));
		new GameObject("_Input", typeof(InputSetup));
		AlertManager.alertBox = Panel("Panel_Alert");
		AlertManager.targetText = Build<UILabel>("Label_Alert");
		AlertManager.uiBackground = Build<UISprite>("Sprite_Alert");
		Panel("Panel_GiantAlert");
		Build<UILabel>("Label_GiantAlert");
		manager = Build<StyleManager>("_StyleManager", m =>
		{
			m.setMainCamera = cam;
			m.planeNamesGeneral = new[] { "sky" };
			m.gameObject.AddComponent<OverlayAdjust>().screenOverlay = cam.GetComponent<ScreenOverlay>();
			m.gameObject.AddComponent<FocusAdjust>().camera = cam.GetComponent<DepthOfField34>();
			m.gameObject.AddComponent<SlowTime>().colorEffect = cam.GetComponent<ColorCorrectionCurves>();
		});
		Frames(1);
		StyleManager.loaded = false;
		manager.LoadLevelStyles();
		manager.SendMessage("ResetLevel");
	}

	/// <summary>
	/// Counts ResetTime messages, so a test can see that a style or time change reached objects
	/// tagged Enemy.
	/// </summary>
	class Enemy : MonoBehaviour
	{
		public int resets;
		void ResetTime() { resets++; }
	}

	static void Key(KeyCode key)
	{
		Input.Press(key);
		Frames(1);
		Input.Release(key);
		Frames(1);
	}

	[Fact]
	public void KeysCycleThroughUsableStylesAndTheWorldFollows()
	{
		// Active styles are 0, 2 and 999 with 0, 1 and 2 unlocked: W skips 1, which is not active,
		// and lands on 2.
		Level(new[] { 0, 2, 999 }, 0, 1, 2);
		GameObject bitOnly = new GameObject("bitOnly");
		Build<StyleExclusiveGameObject>("exclusive", e => { e.styleId = 2; e.go = bitOnly; });
		Enemy enemy = Build<Enemy>("enemy", e => e.tag = "Enemy");
		Frames(1);

		Key(KeyCode.W);
		Assert.Equal(2, StyleManager.currentStyle);
		Assert.Equal(0.5f, StyleManager.enemyFireRate);
		Assert.Equal("BIT STYLE: Enemies attack at a slower rate.", AlertManager.targetText.text);
		Assert.Equal("BIT", GameObject.Find("Label_GiantAlert").GetComponent<UILabel>().text);
		// Style 2's general volume is found under a parent named bit.
		AmplifyColorVolumeBase volume = cam.GetComponent<AmplifyColorEffect>().currentVolume;
		Assert.Equal("general", volume.name);
		Assert.Equal("bit", volume.transform.parent.name);
		Assert.True(bitOnly.activeSelf);
		// The enemy receives one ResetTime from the switch, and the global time scale stays 1.
		Assert.Equal(1, enemy.resets);
		Assert.Equal(1f, Time.timeScale);

		// W from 2 passes 999, which is not unlocked, and wraps to 0, hiding the style-exclusive
		// object.
		Key(KeyCode.W);
		Assert.Equal(0, StyleManager.currentStyle);
		Assert.Equal(1f, StyleManager.enemyFireRate);
		Assert.False(bitOnly.activeSelf);

		// With 2 no longer unlocked, Q finds no other usable style, stays on 0 and logs no error.
		SaveData.current.unlockedStyles.Remove(2);
		Key(KeyCode.Q);
		Assert.Equal(0, StyleManager.currentStyle);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void LevelResetKeysButtonAndDisableStylesSetTheStyle()
	{
		// The level requires style 1, although the active list passed below does not contain it.
		LevelData.requiredStyles.Add(1);
		Level(new[] { 2, 0, 999 }, 0, 1, 2);
		// ResetLevel takes the first active style, 2, and shows no alert text; Q then reaches the
		// required style 1.
		Assert.Equal(2, StyleManager.currentStyle);
		Assert.Equal("", AlertManager.targetText.text);
		Key(KeyCode.Q);
		Assert.Equal(1, StyleManager.currentStyle);

		// The button switches to style 0 and shows NORMAL.
		Build<ButtonChangeStyle>("button").SendMessage("OnClick");
		Assert.Equal(0, StyleManager.currentStyle);
		Assert.Equal("NORMAL", GameObject.Find("Label_GiantAlert").GetComponent<UILabel>().text);

		// Once DisableStyles has started, W no longer changes the style, but ResetLevel still
		// restores 2.
		Build<DisableStyles>("noStyles", d => d.enableStyles = false);
		Frames(1);
		Key(KeyCode.W);
		Assert.Equal(0, StyleManager.currentStyle);

		manager.SendMessage("ResetLevel");
		Assert.Equal(2, StyleManager.currentStyle);
		Assert.Empty(Debug.errors);
	}

	/// <summary>
	/// An object with a MeshRenderer and the given component, so each style object has a renderer
	/// to toggle.
	/// </summary>
	static T Part<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	// A StyleObjects of the given kind holding one style object for each of styles 0 and 1, each
	// the first child of its own slot, as StyleObjects.BuildDict reads them.
	static T Objects<T>(string name, StyleObject normal, StyleObject sketch) where T : StyleObjects
	{
		T objects = new GameObject(name).AddComponent<T>();
		foreach (StyleObject o in new[] { normal, sketch })
		{
			GameObject slot = new GameObject("slot");
			slot.transform.parent = objects.transform;
			o.transform.parent = slot.transform;
		}
		// Only the second object is set to style 1; the first keeps its default id.
		sketch.styleId = 1;
		return objects;
	}

	[Fact]
	public void ControllersSwapStyleObjectsAtTheirTurn()
	{
		Level(new[] { 0, 1, 999 }, 0, 1);
		// The flip controller is the TweenTarget and takes 0.5 s; the plain controller has no
		// target at all.
		Build<StyleChangeFlip>("flip", f => { f.tag = "TweenTarget"; f.changeTime = 0.5f; });
		StyleChangeTween bgTween = Build<StyleChangeTween>("bgTween");
		Build<StyleChangeController>("noTweenTarget");
		StyleObject leaf = Part<StyleObjectFlipSwitch>("leaf", null);
		StyleObjectWithChildren tree = Part<StyleObjectWithChildren>("tree", null);
		tree.childrenObjects = new StyleObject[] { leaf };
		StyleObject sketchTree = Part<StyleObject>("sketchTree", null);
		StyleObjectsFlip trees = Objects<StyleObjectsFlip>("trees", tree, sketchTree);
		StyleObject bitBush = Part<StyleObject>("bitBush", null), sketchBush = Part<StyleObjectFlipSwitch>("sketchBush", null);
		StyleObjectsFlip bushes = Objects<StyleObjectsFlip>("bushes", bitBush, sketchBush);
		// Moves the bush's first object to style 2, so neither bush object belongs to style 0.
		bitBush.styleId = 2;
		GameObject hill = new GameObject("hill", typeof(MeshRenderer));
		StyleObjectMultiple hills = Part<StyleObjectMultiple>("hills", null);
		hills.objectRenderers = new[] { hill };
		StyleObjectMoveTo moon = Part<StyleObjectMoveTo>("moon", null);
		moon.moveTo = moon.gameObject.AddComponent<MoveTo>();
		moon.moveTo.endPosition = new Vector3(0f, 3f, 0f);
		StyleObjectsBG bg = Objects<StyleObjectsBG>("bg", hills, moon);
		bg.gameObject.AddComponent<SpawnedSetStyle>().styleObjects = bg;
		Frames(1);
		// In style 0 the sketch bush starts hidden.
		Assert.False(sketchBush.renderer.enabled);
		foreach (StyleObjects objects in new StyleObjects[] { trees, bushes, bg })
			objects.gameObject.AddComponent<StyleObjectsCreate>().CreateObjectsForStyles();

		Key(KeyCode.W);
		// Right after the switch to style 1 the style-0 hill still shows; OnSpawned on bg hides it
		// at once.
		Assert.True(hill.renderer.enabled);
		bg.SendMessage("OnSpawned");
		Assert.False(hill.renderer.enabled);
		// At 0.2 s the tween target is still out between z 1 and 5, and the normal tree and leaf
		// still show.
		Engine.Run(0.2f);
		Assert.InRange(bgTween.transform.position.z, 1f, 5f);
		Assert.True(tree.renderer.enabled && leaf.renderer.enabled);
		Assert.False(sketchTree.renderer.enabled);
		// By 1.2 s the trees are turned upside down, the sketch objects show, the tween is back at
		// z 0 and the moon has reached its end position.
		Engine.Run(1f);
		Assert.InRange(trees.transform.up.y, -1.01f, -0.99f);
		Assert.False(tree.renderer.enabled || leaf.renderer.enabled);
		Assert.True(sketchTree.renderer.enabled && sketchBush.renderer.enabled);
		Assert.InRange(bgTween.transform.position.z, -0.01f, 0.01f);
		Assert.Equal(new Vector3(0f, 3f, 0f), moon.transform.localPosition);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PlanesVolumesAndStyleOnlyItemsFollowTheStyle()
	{
		// Writes plane files for the sketch style under the resource root; the finally block
		// deletes the whole Styles folder again.
		string planes = Path.Combine(Resources.root, "Styles", "sketch", "planes");
		Directory.CreateDirectory(planes);
		File.WriteAllText(Path.Combine(planes, "sky_1.json"), "{}");
		File.WriteAllText(Path.Combine(planes, "sky_dusk_1.json"), "{}");
		try
		{
			Level(new[] { 0, 1, 999 }, 0, 1);
			Texture lut = new Texture2D(1, 1);
			// Style 1's general color volume gets a known LUT, so the volume component can be
			// checked for taking it.
			StyleManager.activeStyles[1].colorVolumes["general"].LutTexture = lut;
			ChangeSheet sheet = Part<ChangeSheet>("sky", null);
			SpriteChange sprite = Part<SpriteChange>("sky", null);
			SpriteChange faded = Part<SpriteChange>("sky", null);
			faded.changeOverride = SpriteChange.ChangeType.Fade;
			// Only the faded sprite is told it became visible, and it uses the Fade change type.
			faded.SendMessage("OnBecameVisible");
			Texture[] bgTextures = { new Texture2D(1, 1), new Texture2D(1, 1) };
			BgChange bg = Build<BgChange>("bg", b => { b.gameObject.AddComponent<GUITexture>(); b.planeTextures = bgTextures; });
			AmplifyColorVolumeStyles volume = Build<AmplifyColorVolumeStyles>("volume", v => v.gameObject.AddComponent<AmplifyColorVolume>());
			OnlyInStyle sketchOnly = Build<OnlyInStyle>("sketchOnly", o => o.styleId = 1);
			GameObject sign = new GameObject("sign");
			sign.transform.parent = sketchOnly.transform;
			StyleExclusive exclusive = Build<StyleExclusive>("exclusive", e => { e.styleId = 1; e.styleObject = Part<StyleObject>("ghost", null); });
			MoveTo bridge = Build<MoveTo>("bridge", m => m.endPosition = Vector3.up);
			Build<StyleExclusiveGOMove>("exclusiveMove", e => { e.styleId = 1; e.moveTo = new[] { bridge }; });
			Frames(1);
			// The OnlyInStyle child starts hidden in style 0 and shows after the switch to style
			// 1.
			Assert.False(sign.activeSelf);

			Key(KeyCode.W);
			Assert.True(sign.activeSelf);
			// After 2.5 s every sprite and sheet shows sky_1, the background shows its second
			// texture, and the exclusive object and the bridge have taken their style 1 state.
			Engine.Run(2.5f);
			Assert.Equal("sky_1", sheet.renderer.material.mainTexture.name);
			Assert.Equal("sky_1", sprite.renderer.material.mainTexture.name);
			Assert.Equal("sky_1", faded.renderer.material.mainTexture.name);
			Assert.Equal(1f, faded.renderer.material.color.a);
			Assert.Same(bgTextures[1], bg.GetComponent<GUITexture>().texture);
			Assert.InRange(bg.GetComponent<GUITexture>().color.a, 0.95f, 1f);
			Assert.Same(lut, volume.GetComponent<AmplifyColorVolumeBase>().LutTexture);
			Assert.True(exclusive.styleObject.renderer.enabled);
			Assert.Equal(Vector3.up, bridge.transform.localPosition);
			Assert.InRange(cam.GetComponent<ScreenOverlay>().intensity, 0.49f, 0.61f);
			Assert.InRange(cam.GetComponent<DepthOfField34>().focalSize, 2.5f, 3.5f);

			// A shade named dusk switches the sheet to sky_dusk_1 between 0.9 and 1.1 s, and not
			// before.
			GameObject shade = new GameObject("shade");
			Part<StyleShadeObject>("sky", shade.transform);
			new GameObject("rim").transform.parent = shade.transform;
			shade.AddComponent<SetStyleShade>().shadeName = "dusk";
			Engine.Run(0.9f);
			Assert.Equal("sky_1", sheet.renderer.material.mainTexture.name);
			Engine.Run(0.2f);
			Assert.Equal("sky_dusk_1", sheet.renderer.material.mainTexture.name);

			// W returns to style 0, hiding the sign and the ghost and moving the bridge back.
			Key(KeyCode.W);
			Engine.Run(1f);
			Assert.False(sign.activeSelf || exclusive.styleObject.renderer.enabled);
			Assert.Equal(Vector3.zero, bridge.transform.localPosition);
			Assert.Empty(Debug.errors);
		}
		finally
		{
			Directory.Delete(Path.Combine(Resources.root, "Styles"), true);
		}
	}

	[Fact]
	public void SlowTimeSlowsTheWorldAndEffectManagerResetsIt()
	{
		// A level with only style 0 in use, so only time changes are tested.
		Level(new[] { 0, 0, 0 }, 0);
		new GameObject("CameraContainer");
		new GameObject("Background Camera");
		Build<EffectManager>("_EffectManager");
		Enemy enemy = Build<Enemy>("enemy", e => e.tag = "Enemy");
		ImageRefractionEffect refraction = cam.GetComponent<ImageRefractionEffect>();
		ColorCorrectionCurves colour = cam.GetComponent<ColorCorrectionCurves>();
		refraction.enabled = colour.enabled = false;
		// The music plays for 1 s before the slow-down.
		AudioController.PlayMusic("song");
		Engine.Run(1f);
		AudioObject music = AudioController.GetCurrentMusic();

		// Slowing to 0.5 enables both camera effects and restarts the same song as a new music
		// object at the 1 s it had reached.
		manager.GetComponent<SlowTime>().ChangeTime(0.5f);
		Assert.Equal(0.5f, StyleManager.worldTimeScale);
		Assert.True(refraction.enabled && colour.enabled);
		Assert.NotSame(music, AudioController.GetCurrentMusic());
		Assert.Equal("song", AudioController.GetCurrentMusic().audioID);
		Assert.Equal(1f, AudioController.GetCurrentMusic().audioTime, 2);
		Engine.Run(1f);
		// Saturation halves by 1 s after the change and reaches 0 by 2.1 s.
		Assert.InRange(colour.saturation, 0.45f, 0.55f);
		Engine.Run(1.1f);
		Assert.Equal(0f, colour.saturation);

		// ResetTime restores scale 1, full saturation and disabled effects, resumes the music at
		// 3.1 s (1 + 1 + 1.1 s played) and sends the enemy one ResetTime.
		EffectManager.ResetTime();
		Assert.Equal(1f, StyleManager.worldTimeScale);
		Assert.Equal(1f, colour.saturation);
		Assert.False(refraction.enabled || colour.enabled);
		Assert.Equal(3.1f, AudioController.GetCurrentMusic().audioTime, 2);
		Assert.Equal(1, enemy.resets);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void SetTimeSlowsTheWorldEachTimeItIsSpawned()
	{
		Level(new[] { 0, 0, 0 }, 0);
		SpawnPool pool = Build<SpawnPool>("Effect");
		// The prefab is built active, then deactivated before pooling, and slows time to 0.25.
		Transform prefab = Build<SetTime>("slowField", t => t.setTime = 0.25f).transform;
		prefab.gameObject.SetActive(false);
		ColorCorrectionCurves colour = cam.GetComponent<ColorCorrectionCurves>();
		// Two rounds check that a second spawn slows time again after the first despawn restored
		// it.
		for (int i = 0; i < 2; i++)
		{
			Transform field = pool.Spawn(prefab, Vector3.zero, Quaternion.identity);
			Assert.Equal(0.25f, StyleManager.worldTimeScale);
			Assert.True(colour.enabled);
			Engine.Run(2.1f);
			// After 2.1 s the saturation sits at 0.2; despawning then resets the scale, the
			// saturation and the effect.
			Assert.Equal(0.2f, colour.saturation, 3);
			pool.Despawn(field);
			Assert.Equal(1f, StyleManager.worldTimeScale);
			Assert.Equal(1f, colour.saturation);
			Assert.False(colour.enabled);
		}
		Assert.Empty(Debug.errors);
	}
}
