/*
 * On click, sets the pause state, then shows toShow and hides toHide, setting each one's UIPanel
 * alpha to 1 when it has a panel. Last, it gives UI selection to select. Start caches the two
 * panels once, so changing toShow or toHide later leaves the old panels cached.
 */
using UnityEngine;
using System; //For using "NullReferenceException"

public class ButtonOpenMenu : MonoBehaviour {

	public bool 		pauseGame;
	
	public GameObject 	toShow;
	public GameObject 	toHide;
	
	public GameObject 	select;	
	
	private UIPanel 	showPanel;
	private UIPanel 	hidePanel;
		
	void Start () {
		
		if (toShow != null) {
			try {
				showPanel = toShow.GetComponent<UIPanel>();			
			} catch (NullReferenceException) {}
		}
		
		if (toHide != null) {
			try {
				hidePanel = toHide.GetComponent<UIPanel>();			
			} catch (NullReferenceException) {}
		}
		
	}
	
	public virtual void OnClick () {
		
		PauseGame.Pause(pauseGame);
		
		if (toShow != null) {
			if (showPanel != null) {
				showPanel.alpha = 1f;
			}
			toShow.SetActive(true);
		}
				
		if (toHide != null) {
			if (hidePanel != null) {
				hidePanel.alpha = 1f;
			}
			toHide.SetActive(false);			
		}															
		
		if (select != null) {
			UICamera.selectedObject = select.gameObject;
		}
		
	}
}
