/*
 * Tracks the current style and applies it across the scene. Start clears the static registries and
 * loads every Style under Resources/StyleInfo into loadedStyles, keyed by styleId. LoadLevelStyles
 * then, once, fills activeStyles, the per-style rate arrays, the plane textures and the overlay
 * and focus data for styles the player has active or the level requires. SetStyle pushes a style
 * to the rate fields, colour grading, overlay, focus and every registered object, so it needs
 * LoadLevelStyles to have run first. Update maps the Prev and Next Style buttons to SwitchStyle,
 * which searches for the next style that is both active and unlocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StyleManager : MonoBehaviour
{
    /// <summary>
    /// Every Style asset found; activeStyles holds the subset loaded for the level.
    /// </summary>
    public Dictionary<int, Style> loadedStyles;

	/// <summary>
	/// Registries of objects to notify on a style change; Start and ResetLevelComplete replace them
	/// with empty lists, dropping anything added before.
	/// </summary>
	public static List<StyleChangeController> styleChangeControllers = new List<StyleChangeController>();
	public static List<ChangeSheet> styleSheets = new List<ChangeSheet>();
	public static List<StyleExclusive> styleExclusiveItems = new List<StyleExclusive>();
    public static List<AmplifyColorVolumeStyles> amplifyColorVolumes = new List<AmplifyColorVolumeStyles>();
    public static List<OnlyInStyle> styleDependentItems = new List<OnlyInStyle>();
    public static string levelSetting;

    /// <summary>
    /// The resets set this to 9999, which matches no style, so the following SetStyle always runs
    /// its full update.
    /// </summary>
    public static int currentStyle = 0;
    public static float enemyMovementRate = 1f;
    public static float platformMovementRate = 1f;
    public static float enemyFireRate = 1f;
    public static float playerFallRate = 1f;
    public static float itemDropRate = 1f;
    public static float expRate = 1f;
    public static float ammoCostRate = 1f;
    /// <summary>
    /// Wrap bound for forward cycling: ids from this value up are skipped and the search restarts
    /// at 0.
    /// </summary>
    public static int highestStyleId = 31;
	public static float worldTimeScale = 1f;
    
    /// <summary>
    /// Sized 100 in FillCollectionDictionary; a slot for a style that was not loaded stays 0.
    /// </summary>
    public static float[] enemyMovementRates; //index is the styleId
    public static float[] platformMovementRates; //index is the styleId
    public static float[] enemyFireRates; //index is the styleId
    public static float[] playerFallRates; //index is the styleId
    public static float[] itemDropRates; //index is the styleId
    public static float[] expRates; //index is the styleId
    public static float[] ammoCostRates; //index is the styleId

    public static Dictionary<int, Style> activeStyles = new Dictionary<int, Style>();
    /// <summary>
    /// styleId, then plane name, then texture.
    /// </summary>
    public static Dictionary<int, Dictionary<string, Texture2D>> planeCollection = new Dictionary<int, Dictionary<string, Texture2D>>();
    private static int tweenType = 0; 
	
	public GameObject setMainCamera;
	public static GameObject mainCamera;
    public static AmplifyColorEffect amplifyColorEffect;
    public static OverlayAdjust overlayAdjust;
    public static FocusAdjust focusAdjust;
    public static ImageRefractionEffect refractionEffect;

    /// <summary>
    /// Only plane name sets whose flag is true are gathered in FillCollectionDictionary.
    /// </summary>
    public static bool loadGeneral = false;
    public static bool loadCandy = false; 
    public static bool loadCity = false; 
    public static bool loadDes = false; 
    public static bool loadSpace = false;

    /// <summary>
    /// Makes LoadLevelStyles do its work once; nothing in this class sets it back to false.
    /// </summary>
    public static bool loaded = false;

    public string[] planeNamesGeneral;
    public string[] planeNamesCandy;
    public string[] planeNamesCity;
    public string[] planeNamesSpace;
    public string[] planeNamesDes;

    public static bool stylesEnabled = true;

    public enum ChangeType {Flip, Spin, SideLeft, SideRight, SideTop, SideBottom, Rotate, Front, Back};
    public ChangeType testType;
    public static ChangeType changeType = ChangeType.Flip;

	bool started = false;

	void Start () {

		// A second call to Start on the same instance would otherwise clear the registries again.
		if (started) {
			return;
		}
		refractionEffect = Camera.main.GetComponent<ImageRefractionEffect>();
	
		
		styleChangeControllers = new List<StyleChangeController>();
		styleSheets = new List<ChangeSheet>();
		styleExclusiveItems = new List<StyleExclusive>();
        amplifyColorVolumes = new List<AmplifyColorVolumeStyles>();
        styleDependentItems = new List<OnlyInStyle>();

		mainCamera = setMainCamera;
        GetAllStyleInfo();
		started = true;
	}

    void GetAllStyleInfo()
    {
        loadedStyles = new Dictionary<int, Style>();
        // A later asset with a styleId already seen replaces the earlier one.
        Style[] myStyles = Resources.LoadAll<Style>("StyleInfo");
        for (int i = 0; i < myStyles.Length; i++)
        {
            loadedStyles[myStyles[i].styleId] = myStyles[i];
            loadedStyles[myStyles[i].styleId].BuildColorVolumes();
        }
    }

    /// <summary>
    /// Unity calls this after a new scene loads; it clears the registries and re-applies the saved
    /// style.
    /// </summary>
    void OnLevelWasLoaded()
    {
        ResetLevelComplete();
    }
	
	public void ResetLevelComplete() {
		styleChangeControllers = new List<StyleChangeController>();
		styleSheets = new List<ChangeSheet>();
		styleExclusiveItems = new List<StyleExclusive>();
        amplifyColorVolumes = new List<AmplifyColorVolumeStyles>();
        styleDependentItems = new List<OnlyInStyle>();

		// Applies the first saved active style without alerts.
		currentStyle = 9999;
		SetStyle (SaveData.current.activeStyles [0], false);
	}

	public void ResetLevel() {
		currentStyle = 9999;
		SetStyle (SaveData.current.activeStyles [0], false);
	}

	public void LoadLevelStyles() {
		if (!loaded) {
            // Relies on mainCamera having been set in Start.
            amplifyColorEffect = mainCamera.GetComponent<AmplifyColorEffect>();
            overlayAdjust = GetComponent<OverlayAdjust>();
            focusAdjust = GetComponent<FocusAdjust>();

            FillCollectionDictionary();
        	loaded = true;

        }
	}

    public static void Refraction (bool start)
    {
        if(refractionEffect == null) { refractionEffect = Camera.main.GetComponent<ImageRefractionEffect>(); }
        refractionEffect.enabled = start;
    }

    public static bool UsableStyle (int styleId)
    {
        // The same active-and-unlocked test that SwitchStyle uses to pick a style.
        return (activeStyles.ContainsKey (styleId) && SaveData.current.unlockedStyles.Contains (styleId));
    }

    public static void ResetTime() //fixes enemies
    {
        // DontRequireReceiver lets enemies without a ResetTime method be skipped silently.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0 ; i< enemies.Length; i++)
        {
            enemies[i].SendMessage("ResetTime", SendMessageOptions.DontRequireReceiver);
        }
    }
	
	void Update() {
        // Style switching is ignored while PauseGame.pauseDisable is set or stylesEnabled is off.
        if (!PauseGame.pauseDisable && stylesEnabled) {
            if (cInput.GetButtonDown("Prev Style"))
            {
                SwitchStyle(false);
            }
            if (cInput.GetButtonDown("Next Style"))
            {
                SwitchStyle(true);
            }
        }
    }

    IEnumerator CycleRefraction (float endTime) {
        Refraction(true);
        // WaitForSeconds uses scaled time, so the 0.5 time scale during a switch lengthens the
        // wait.
        yield return new WaitForSeconds(endTime);
        Refraction(false);
    }

    /// <summary>
    /// Halves the time scale; SetStyle sets it back to 1. Forward from style 2, with active styles
    /// 0–2: it tries 3 up to 30, wraps 31 to 0 and sets 0. Backward from 0: it tries -1, wraps to
    /// 31 and counts down to 2. Each direction gives up after 51 tries.
    /// </summary>
    static void SwitchStyle(bool next)
    {
        Time.timeScale = 0.5f;
        int breakTest = 0;
        if (next)            
        {
            bool isSet = false;
            int currStyle = currentStyle;
            while (!isSet)
            {
                currStyle++;
                if (currStyle >= highestStyleId) { currStyle = 0; }
                if (activeStyles.ContainsKey(currStyle) && SaveData.current.unlockedStyles.Contains(currStyle)) {
                    SetStyle(currStyle);
                    isSet = true;
                }
                if (breakTest >= 50) { isSet = true; }
                breakTest++;
            }
        }
        else
        {
            bool isSet = false;
            int currStyle = currentStyle;
            while (!isSet)
            {
                currStyle--;
                if (activeStyles.ContainsKey(currStyle) && SaveData.current.unlockedStyles.Contains(currStyle)) {
                    SetStyle(currStyle);
                    isSet = true;
                }
                if (currStyle <= 0) { currStyle = highestStyleId; }
                if (breakTest >= 50) { isSet = true; }
                breakTest++;
            }
        }
    }
	
    static void SwitchStyleOLD(bool next)
    {
        Time.timeScale = 0.5f;
        int breakTest = 0;
        if (next)
        {
            bool isSet = false;
            int currStyle = currentStyle;
            while (!isSet)
            {
                currStyle++;
                if (currStyle >= highestStyleId) { currStyle = 0; }
                if (activeStyles.ContainsKey(currStyle) && SaveData.current.unlockedStyles.Contains(currStyle))
                {
                    SetStyle(currStyle);
                    isSet = true;
                }
                if (breakTest >= 50) { isSet = true; }
                breakTest++;
            }
        }
        else
        {
            bool isSet = false;
            int currStyle = currentStyle;
            while (!isSet)
            {
                currStyle--;
                if (activeStyles.ContainsKey(currStyle) && SaveData.current.unlockedStyles.Contains(currStyle))
                {
                    SetStyle(currStyle);
                    isSet = true;
                }
                if (currStyle <= 0) { currStyle = highestStyleId; }
                if (breakTest >= 50) { isSet = true; }
                breakTest++;
            }
        }
    }

    static void SetStyleDependentItems()
    {
        foreach (OnlyInStyle oStyle in styleDependentItems)
        {
            oStyle.SendMessage("CheckStyle");
        }
    }

    /// <summary>
    /// Shows the style alerts.
    /// </summary>
    public static void SetStyle(int newStyle)
    {
        SetStyle(newStyle, true);
    }

    /// <summary>
    /// Asks each registered sheet to refresh at once.
    /// </summary>
    public static void UpdatePlanes()
    {
        foreach (ChangeSheet sheet in styleSheets)
        {
                sheet.UpdateStyleImmed();
        }
    }

    public static void SetStyle(int newStyle, bool showAlert) {

       	// Rates, colour grading, overlay, focus, alerts and the enemy reset run only on a real
       	// change; registered objects are notified and the time scale reset either way.
       	if (currentStyle != newStyle) {
			currentStyle = newStyle;
			SetStyleModifiers();
            ColorEffect();
            SetChangeType();
			overlayAdjust.StyleChange(currentStyle);
            focusAdjust.StyleChange(currentStyle);
            SetStyleDependentItems();
	        
            if (showAlert)
            {
                // Alerts exist only for styles 0, 1 and 2.
                switch (newStyle)
                {
                    case 0:
                        AlertManager.SetAlert("NORMAL STYLE: Special energy bar refills more quickly.", Color.white);
                        AlertManager.SetGiantAlert("NORMAL", Color.white);
                        break;
                    case 1:
                        AlertManager.SetAlert("SKETCH STYLE: Platforms move more slowly.", Color.yellow);
                        AlertManager.SetGiantAlert("SKETCH", Color.white);
                        break;
                    case 2:
                        AlertManager.SetAlert("BIT STYLE: Enemies attack at a slower rate.", Color.cyan);
                        AlertManager.SetGiantAlert("BIT", Color.white);
                        break;
                }
            }
            ResetTime();
       	}
         
        Time.timeScale = 1f;
        foreach (StyleChangeController script in styleChangeControllers)
        {
            script.ChangeStyle(newStyle);
        }

        foreach (ChangeSheet sheet in styleSheets)
        {
            sheet.ChangeStyle(newStyle);
        }

        foreach (StyleExclusive script in styleExclusiveItems)
        {
            script.ChangeStyle(newStyle);
        }

        foreach (AmplifyColorVolumeStyles volume in amplifyColorVolumes)
        {
            volume.SetCorrectTexture(newStyle);
        }
    }

    static void ColorEffect()
    {
        if (amplifyColorEffect == null) { amplifyColorEffect = Camera.main.GetComponent<AmplifyColorEffect>(); }
        // Needs currentStyle in activeStyles and a volume named levelSetting in that style,
        // otherwise the dictionary lookup throws.
        amplifyColorEffect.SetToNewVolume(activeStyles[currentStyle].colorVolumes[levelSetting]);
        AmplifyColorBase.SetWorldLUT(activeStyles[currentStyle].colorVolumes[levelSetting].LutTexture);
    }

    public static void SetStyleModifiers()
    {
        // Throws until FillCollectionDictionary has created the arrays, and for style ids of 100
        // or more.
        enemyMovementRate = enemyMovementRates[currentStyle];
        platformMovementRate = platformMovementRates[currentStyle];
        enemyFireRate = enemyFireRates[currentStyle];
        playerFallRate = playerFallRates[currentStyle];
        itemDropRate = itemDropRates[currentStyle];
        expRate = expRates[currentStyle];
        ammoCostRate = ammoCostRates[currentStyle];
    }

    public static bool RequiredStyle (int styleId)
    {
        // A style is loaded if the player has it active or the level's LevelData on "_DataManager"
        // requires it; the Find runs on every call.
        return (PlayerData.StyleIsActive(styleId)
            || GameObject.Find("_DataManager").GetComponent<LevelData>().StyleIsRequired(styleId));
    }
	
    void FillCollectionDictionary ()
    {
        activeStyles = new Dictionary<int, Style>();
        planeCollection = new Dictionary<int, Dictionary<string, Texture2D>>();
        focusAdjust.cameraFocus = new Dictionary<int, float>();
        overlayAdjust.overlayTextures = new Dictionary<int, Texture2D>();
        overlayAdjust.overlayIntensity = new Dictionary<int, float>();
        // Array size that bounds usable style ids to 0–99.
        int numStyles = 100;
        overlayAdjust.floatTemp = new float[numStyles];
        enemyMovementRates = new float[numStyles];
        platformMovementRates = new float[numStyles];
        enemyFireRates = new float[numStyles];
        playerFallRates = new float[numStyles];
        itemDropRates = new float[numStyles];
        expRates = new float[numStyles];
        ammoCostRates = new float[numStyles];

        PauseGame.Pause(false);
        
        foreach (KeyValuePair<int, Style> kvp in loadedStyles) {
            // This local shadows the static loaded field.
            bool loaded = false;    
            loaded = RequiredStyle(kvp.Value.styleId);

            if (loaded) {
                activeStyles.Add(kvp.Value.styleId, kvp.Value);
                // kvp.Key equals styleId, because GetAllStyleInfo keyed loadedStyles by it.
                enemyMovementRates[kvp.Key] = kvp.Value.enemyMovementRate;
                platformMovementRates[kvp.Key] = kvp.Value.platformMovementRate;
                enemyFireRates[kvp.Key] = kvp.Value.enemyFireRate;
                playerFallRates[kvp.Key] = kvp.Value.playerFallRate;
                itemDropRates[kvp.Key] = kvp.Value.itemDropRate;
                expRates[kvp.Key] = kvp.Value.expRate;
                ammoCostRates[kvp.Key] = kvp.Value.ammoCostRate;

                // Names shared between sets are kept once, which stops BuildPlanesDict's Add from
                // throwing.
                List<string> planeNames = new List<string>();
                if (loadGeneral) {
                    foreach (string name in planeNamesGeneral) {
                        if (!planeNames.Contains(name)) { planeNames.Add(name); }
                    }
                }
                if (loadCandy) {
                    foreach (string name in planeNamesCandy) {
                        if (!planeNames.Contains(name)) { planeNames.Add(name); }
                    }
                }
                if (loadCity) {
                    foreach (string name in planeNamesCity) {
                        if (!planeNames.Contains(name)) { planeNames.Add(name); }
                    }
                }
                if (loadSpace) {
                    foreach (string name in planeNamesSpace) {
                        if (!planeNames.Contains(name)) { planeNames.Add(name); }
                    }
                }
                if (loadDes) {
                    foreach (string name in planeNamesDes) {
                        if (!planeNames.Contains(name)) { planeNames.Add(name); }
                    }
                }
                
                planeCollection.Add (kvp.Value.styleId, kvp.Value.BuildPlanesDict (planeNames.ToArray()));
                focusAdjust.cameraFocus.Add(kvp.Value.styleId, kvp.Value.backgroundFocalSize);
                overlayAdjust.overlayTextures.Add(kvp.Value.styleId, kvp.Value.GrabOverlayFromResources());
                overlayAdjust.overlayIntensity.Add(kvp.Value.styleId, kvp.Value.overlayIntensity);
                overlayAdjust.floatTemp[kvp.Key] = kvp.Value.overlayIntensity;
            }
        }
    }

    void AutoChange() {
        // Cycles 0 through 7, then back to 0.
        if (currentStyle < 7) {
            currentStyle ++;
        } else {
            currentStyle = 0;
        }
        SetChangeType();
	}

    static void SetChangeType()
    {
        int rndNum = Random.Range(0,9);
        switch (rndNum) {
            case 0:
                changeType = ChangeType.SideTop;
                break;
            case 1:
                changeType = ChangeType.SideBottom;
                break;
            case 2:
                changeType = ChangeType.SideLeft;
                break;
            case 3:
                changeType = ChangeType.SideRight;
                break;
            case 4:
                changeType = ChangeType.Flip;
                break;
            case 5:
                changeType = ChangeType.Spin;
                break;
            case 6:
                changeType = ChangeType.Back;
                break;
            case 7:
                changeType = ChangeType.Front;
                break;
            case 8:
                changeType = ChangeType.Rotate;
                break;
        }
        changeType = ChangeType.Back;
        tweenType = Random.Range(0, 1);
    }

    /// <summary>
    /// Throws KeyNotFoundException if the style is not active or the name was not among the
    /// collected plane names.
    /// </summary>
    public static Texture2D GetPlaneTexture (string textureName, int textureStyle) {
        return planeCollection[textureStyle][textureName];
    }

    public static void SetPlaneTexture (string textureName, int textureStyle, Texture2D texture) {
        planeCollection[textureStyle][textureName] = texture;
    }

	/// <summary>
	/// worldTimeScale scales movement, fire and ammo cost but not fall, drop or experience rates; a
	/// rate of 0.5 with worldTimeScale 2 returns 1.
	/// </summary>
	public static float EnemyMovementRate () {
		return enemyMovementRates [currentStyle] * worldTimeScale;
	}

	public static float PlatformMovementRate () {
		return platformMovementRates [currentStyle] * worldTimeScale;
	}

	public static float EnemyFireRate () {
		return enemyFireRates [currentStyle] * worldTimeScale;
	}

	public static float PlayerFallRate () {
		return playerFallRates [currentStyle];
	}

	public static float ItemDropRate () {
		return itemDropRates [currentStyle];
	}

	public static float ExpRate () {
		return expRates [currentStyle];
	}

	public static float AmmoCostRate () {
		return ammoCostRates [currentStyle] * worldTimeScale;
	}
}
