/*
 * Copies the NGUI widgets assigned in the inspector into static fields, so any script can raise
 * on-screen messages through static calls without holding a reference to the manager.
 * SetAlertText, reached through ResetLevel or ResetScene, must run before SetAlert, SetPauseAlert,
 * SetMilestone or SetAlertButton, because those read the statics it fills. The giant alert pair is
 * instead found by object name on first use. ButtonText turns keyword colour tags and {BUTTON:...}
 * tokens into NGUI markup. The pause alert pauses the game and hands its PanelPause the input name
 * kept in unpauseInput.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlertManager : MonoBehaviour
{
	//Getting the ui elements that need to be set.
	public UIPanel setMilestoneBox;
	public UISprite setMilestonePortrait;
	public UILabel setMilestoneText;
	public UIPanel setAlertBox;
	public UIPanel setPauseAlertBox;
	public UILabel setPauseAlertText;
	public UILabel setTargetText;
	public UIPanel setPanelLevelComplete;
	public GameObject setContainerToMove;
	public UISprite setUiBackground;
	public static PanelFade milestoneBox;
	public static UISprite milestoneSprite;
	public static UILabel milestoneText;
	public static PanelPause pauseAlertBox;
	public static UILabel pauseAlertText;
	public static PanelFade alertBox;
	public static PanelFade giantAlertBox;
	public static UILabel giantAlertText;
	public static GameObject containerToMove;
	public static UILabel targetText;
	public static UISprite uiBackground;
	public static float alpha = 0;
	public static OpenMenu disablePause;
	public static UIPanel panelLevelComplete;
	
	/// <summary>
	/// Maps keywords to NGUI hex colour codes; for example ButtonText turns "[STYLE]" into
	/// "[085d7e]", and a later "[-]" closes the colour.
	/// </summary>
	public static Dictionary <string, string> wordColors = new Dictionary <string, string>
	{
		{"STYLE","085d7e"},
		{"SPECIAL","923b00"},
		{"ATTACK","4b001a"},
		{"STEALTH","6d6d6d"},
		{"CHESTER","6d6800"},
		{"LEVEL","6e14a5"},
	};
	
	public void ResetLevel() {
		SetAlertText();
	}
	
	public void ResetScene() {
		SetAlertText();
	}
	
	/// <summary>
	/// Setting the Public ui elements to their static versions and getting all statics.
	/// </summary>
	public void SetAlertText() {		
		disablePause = GetComponent<OpenMenu>();
		alertBox = setAlertBox.GetComponent<PanelFade>();
		milestoneBox = setMilestoneBox.GetComponent<PanelFade>();
		targetText = setTargetText;
		milestoneText = setMilestoneText;
		milestoneSprite = setMilestonePortrait;
		uiBackground = setUiBackground;
		panelLevelComplete = setPanelLevelComplete;
		// Must come before the last line of this method, which hides giantAlertBox and would throw
		// if it were still unset.
		GrabGiantAlerts();
		pauseAlertBox = setPauseAlertBox.GetComponent<PanelPause>();
		pauseAlertText = setPauseAlertText;
		giantAlertBox.gameObject.SetActive(false);
	}
	
	private static void GrabGiantAlerts()
	{
		// The lookup runs only while the cached box compares as null; Unity's null check is also
		// true for a destroyed object, so a newly loaded scene gets a fresh search.
		if(giantAlertBox == null)
		{
			giantAlertBox = GameObject.Find("Panel_GiantAlert").GetComponent<PanelFade>();
			giantAlertText = GameObject.Find("Label_GiantAlert").GetComponent<UILabel>();
		}
	}
	
	public static string ButtonText(string text)
	{
		//Format the text input.
		text = text.Replace("\\n","\n");
		foreach(string s in wordColors.Keys)
		{
			text = text.Replace("[" + s + "]","[" + wordColors[s] + "]");
		}
		// For each index i from 0 up to and including cInput.length, a {BUTTON:name} token, where
		// name is cInput.GetText(i), becomes that input's label in red for keyboard or a bracketed
		// tag built from cInput.GetText(i,2) for gamepad.
		for(int i = 0; i <= cInput.length; i++)
		{
			if(!DetectInput.gamepad)
			{
				text = text.Replace("{BUTTON:" + cInput.GetText(i) + "}","[900D0D]" + cInput.GetText(i,1) + "[-]");
			}
			else
			{
				text = text.Replace("{BUTTON:" + cInput.GetText(i) + "}","[" + cInput.GetText(i,2) + "]");
			}
		}
		
		return text;
	}
	
	/// <summary>
	/// Shows the text as given, without ButtonText formatting, and tints the uiBackground sprite,
	/// which SetPauseAlert also tints.
	/// </summary>
	public static void SetAlert(string alertText, Color alertColor)
	{
		targetText.text = alertText;
		uiBackground.color = alertColor;
		alertBox.gameObject.SetActive(true);
		alertBox.StartFade();
	}
	
	public static void SetPauseAlert(string alertText, Color alertColor, string unpauseInput)
	{
		// The game is paused before the box appears; PanelPause is given the input name that is
		// meant to end the pause.
		PauseGame.Pause(true);
		pauseAlertText.text = ButtonText(alertText);
		uiBackground.color = alertColor;
		pauseAlertBox.gameObject.SetActive(true);
		pauseAlertBox.unpauseInput = unpauseInput;
	}
	
	/// <summary>
	/// Passes time through to StartFade; the overload below uses StartFade's default.
	/// </summary>
	public static void SetGiantAlert(string alertText, Color alertColor, float time)
	{
		//Grabs in case they weren't grabbed before, then sets and plays alert.
		GrabGiantAlerts();
		
		giantAlertText.text = alertText;
		giantAlertText.color = alertColor;
		giantAlertBox.gameObject.SetActive(true);
		giantAlertBox.StartFade(time);
	}
	
	public static void SetGiantAlert(string alertText, Color alertColor)
	{
		//Grabs in case they weren't grabbed before, then sets and plays alert.
		GrabGiantAlerts();
		
		giantAlertText.text = alertText;
		giantAlertText.color = alertColor;
		giantAlertBox.gameObject.SetActive(true);
		giantAlertBox.StartFade();
	}
	
	public static void SetMilestone(string alertText, string spriteName)
	{
		// disablePause was taken from this manager's own GameObject, so this deactivates that
		// object while the milestone shows.
		disablePause.gameObject.SetActive(false);
		milestoneText.text = alertText;
		milestoneSprite.spriteName = spriteName;
		milestoneBox.gameObject.SetActive(true);
		milestoneBox.StartFade();
	}
	
	/// <summary>
	/// Sets entryId on the first ButtonOpenMenuBestiary under the alert box, which
	/// Bestiary.CheckUnlocked does right after SetAlert.
	/// </summary>
	public static void SetAlertButton(int entryId)
	{
		alertBox.GetComponentInChildren<ButtonOpenMenuBestiary>().entryId = entryId;	
	}
}
