using UnityEngine;

/// <summary>
/// Before going to the loading screen to load the corresponding level through the Level Select Screen, this script sets all the LevelDetail-related variables like the short and long names of each zone.
/// </summary>

public class ButtonLoadLevel : MonoBehaviour {

	private LevelDetails levelDetails;

	public string 		levelDetailsName;
	
	public UILabel		textLevel;
	public UILabel 		textLocked;
	public UIButton		uiButton;

	public bool 		loadOverworld;

	public bool characterSelect = true;

	void Start () {
		// Needs a "_LevelDetails" object carrying AllLevelDetails in the scene; levelDetailsName
		// picks the zone.
		levelDetails = GameObject.Find("_LevelDetails").GetComponent<AllLevelDetails>().GetLevelDetails(levelDetailsName);
		
		textLocked.gameObject.SetActive(false);
		textLevel.gameObject.SetActive(true);
		
		// Hover and press tweens act on the level label.
		uiButton.tweenTarget = textLevel.gameObject;
	}

	public void OnClick () {		
		LevelData dataManager = GameObject.Find("_DataManager").GetComponent<LevelData>();
		
		// Level details are set at once; the scene loads 0.75 seconds later.
		levelDetails.SetLevel();
		Invoke ("GoToLevel", 0.75f);
	}
	
	void GoToLevel () {
		// loadOverworld wins over characterSelect.
		if (loadOverworld) {
			Application.LoadLevel ("loadingQuick");
		} else if (characterSelect) {
			Application.LoadLevel("selectChesters");
		} else {
			Application.LoadLevel("loading");			
		}
	}
}
