/*
 * Drives a loading scene. Start finds the UI. BeginLoading resets spawn and style state, then
 * starts an async load of LevelData.nextLevel, holding back activation unless autoContinue is set.
 * The bar fills in two phases: scene loading covers 0 to 0.27, and LoadingManager supplies the
 * rest through the static UpdateProgressBar. Reaching 0.3 switches to the playable view; reaching
 * 0.99, or calling AllowContinue, switches to the fully loaded view.
 */
using UnityEngine;

public class LoadNext : MonoBehaviour {
	public static GameObject loadingObjects, loadedObjects, playableObjects;
	
	private static AsyncOperation op = null;
	
	public bool autoContinue;

	public string loadNextLevel;

	public bool loadingBegun;
	
	private static bool loadedSet;
	private static bool playableSet;
	
	public tk2dAnimatedSprite sprite;
	
	
	public static ColorShift bgColorShift;
	
	private StyleManager styleManager;
	public static UISlider slider;
	public static UILabel playable;
	public static UILabel fullyLoaded;
	public static UILabel framerate;

	// Use this for initialization
	void Start () {
		loadedSet = false;
		playableSet = false;
		
		loadingBegun = false;
		
		if (!autoContinue) {
			playableObjects = GameObject.Find("playableObjects");
			loadingObjects = GameObject.Find("loadingObjects");
			loadedObjects = GameObject.Find("loadedObjects");
			
			playable = GameObject.Find("LabelPlayable").GetComponent<UILabel>();
			fullyLoaded = GameObject.Find("LabelFull").GetComponent<UILabel>();
			framerate = GameObject.Find("LabelFramerate").GetComponent<UILabel>();
			
			loadedObjects.SetActive(false);
			playableObjects.SetActive(false);
			
			slider = GameObject.Find("ProgressSlider").GetComponent<UISlider>();
			
			bgColorShift = GameObject.Find("sprBg").GetComponent<ColorShift>();
			bgColorShift.SetColor(bgColorShift.colors[0]);
		}
		
		styleManager = GameObject.Find("_StyleManager").GetComponent<StyleManager>();
		BeginLoading();
	}
	
	public static void AllowContinue() {
		SetLoaded();
	}
	
	void BeginLoading()
	{
		loadedSet = false;
		playableSet = false;
		loadingBegun = false;
		
		CharacterManager.spawnScene = "NULL";
		
		StyleManager.loaded = false;
		styleManager.LoadLevelStyles();
		
		CharacterManager.spawnLocation = Vector3.zero;
		
		loadingBegun = true;
		
		loadNextLevel = LevelData.nextLevel;
		LevelData.resetLevel = true;
		
		op = Application.LoadLevelAsync(loadNextLevel);
		// Without autoContinue, the scene waits at 0.9 progress until NextScene sets this flag.
		op.allowSceneActivation = autoContinue;
	}

	// Update is called once per frame
	void Update () {
		if (loadingBegun && !loadedSet && !autoContinue) {
			UpdateProgressBar(op.progress * 0.3f);
			
			if (op.progress >= 0.9f) {
				NextScene();
			}
		}
	}
	
	void NextScene() {
		op.allowSceneActivation = true;
	}
	
	public static void UpdateProgressBar(float progress) {
		// Runs once per loading cycle; for example, LoadingManager's first call passes at least
		// 0.3 and shows the playable objects.
		if (!playableSet && progress >= 0.3f) {
			SetPlayable();
		}
		
		// Once loading is done, later calls pin the bar to full.
		if (loadedSet) {
			progress = 1f;
		}
		
		if (progress >= .99f) {
			SetLoaded();
		} 
		slider.sliderValue = progress;
	}
	
	static void SetPlayable() {
		playableSet = true;
		playableObjects.SetActive(true);
		loadingObjects.SetActive(false);
		
		AudioController.Play("switched");
		
		playable.color = Color.white;
		framerate.color = Color.black;
		
		bgColorShift.SetColor(bgColorShift.colors[1]);
	}
	
	static void SetLoaded() {		
		// The guard makes the effect and sound play once, even when both AllowContinue and the bar
		// trigger this.
		if (!loadedSet) {
			fullyLoaded.color = Color.white;
			
			bgColorShift.SetColor(bgColorShift.colors[2]);
			
			loadedSet = true;
			AudioController.Play("heal");
			
			SwitchActive();
		}
	}
	
	static void SwitchActive() {
		playableObjects.SetActive(false);
		loadedObjects.SetActive(true);
	}
}
