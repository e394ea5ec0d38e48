/*
 * Shows a prompt while the player is inside a sign's trigger; pushing up past 0.9 fills a shared
 * panel with this sign's name and text and moves it into view, and leaving the trigger moves it
 * back. The panel, labels and open flag are static, so all signs share one panel and only one is
 * open at a time.
 */
using UnityEngine;

public class ReadSign : MonoBehaviour {

	public GameObject readSprite;
	private float alpha;
	public bool inTrigger;
	static bool signOpened;
	
	public string setText = "NA";
	public string setName = "NA";
	
	public static UIPanel panelToFade = null;
	public static UILabel targetText;
	public static UILabel targetName;
	
	public void CharacterChanged () {
		inTrigger = false;
	}
	
	void GrabUiTargets () {
		panelToFade = GameObject.Find("PanelSign").GetComponent<UIPanel>();
		targetText = GameObject.Find("SignText").GetComponent<UILabel>();
		targetName = GameObject.Find("SignName").GetComponent<UILabel>();
	}
	
	public void OnTriggerExit (Collider other) {
		if (other.CompareTag("Player") == true) {
			readSprite.SetActive(false);
			inTrigger = false;
			if (signOpened == true) {
				TurnOff();
			}
		}
	}
	
	void Update () {
		if (signOpened == false && inTrigger == true && cInput.GetAxis("Vertical") > .9f) {
			OpenSign();
		}
	}
	
	void TurnOff () {
		panelToFade.GetComponent<MoveTo>().MoveToStart();
		signOpened = false;
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Player") == true) {
			readSprite.SetActive(true);
			inTrigger = true;
		}
	}
	
	void OpenSign () {
		signOpened = true;
		// The UI targets are looked up by object name the first time any sign opens.
		if (panelToFade == null) {
			GrabUiTargets();
		}
		targetText.text = AlertManager.ButtonText(setText);
		targetName.text = setName;
		panelToFade.GetComponent<MoveTo>().MoveToEnd();
	}
	
	void UpdateAlphaPanel (float alphaVal) {
		alpha = alphaVal;
		panelToFade.alpha = alphaVal;
	}
}
