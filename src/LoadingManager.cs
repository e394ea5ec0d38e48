/*
 * Runs each StyleObjectsCreate's CreateObjectsForStyles in loadOrder. It loads batchSize + 2 per
 * frame until the player presses a key, then one per frame, and reports progress to LoadNext's
 * bar. A key press, or autoContinue, removes the loading UI and starts the music. Once loading is
 * done and the player has continued, the object deactivates.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour {
	
	public static bool waitingOnPlayer = true;
	
	public StyleObjectsCreate[] styleObjectsCreateUnsorted;
	public StyleObjectsCreate[] styleObjectsCreate;
	private int currentLoading;
	private bool doneLoading;
	
	public bool autoContinue;

	// Use this for initialization
	void Start () {		
		waitingOnPlayer = true;
		currentLoading = 0;
		
		GetStyleObjects();
	}
	
	private void GetStyleObjects() {
		styleObjectsCreateUnsorted = FindObjectsOfType<StyleObjectsCreate>();
		// The array size comes from the first found object's lastLoad, and each loadOrder must be
		// below it. A shared loadOrder leaves one object out and a slot empty.
		styleObjectsCreate = new StyleObjectsCreate[styleObjectsCreateUnsorted[0].lastLoad];
		
		foreach(StyleObjectsCreate soc in styleObjectsCreateUnsorted) {
			styleObjectsCreate[soc.loadOrder] = soc;
		}
	}
	
	void CheckPlayerInput() {
		if (Input.anyKeyDown || autoContinue) {
			if (waitingOnPlayer) {
				waitingOnPlayer = false;
				Destroy(GameObject.Find("LoadingUIRoot"));
				FindObjectOfType<PlayMusic>().PlaySong();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (doneLoading && !waitingOnPlayer) {
			gameObject.SetActive(false);
		}
		
		CheckPlayerInput();
		
		if (doneLoading) {
			return;
		}
				
		LoadNextObject();
		
		if (waitingOnPlayer) {
			for (int i = 0; i <= batchSize; i++) {
				LoadNextObject();
			}
			
			CheckProgress();
		}
		
	}
	
	public int batchSize = 20;
	
	private void CheckProgress() {
		LoadNext.UpdateProgressBar(0.3f + ((currentLoading+1f) / styleObjectsCreate.Length) * 0.7f);
	}
	
	private void LoadNextObject() {
		if (currentLoading < styleObjectsCreate.Length) {
			styleObjectsCreate[currentLoading].CreateObjectsForStyles();
			
			currentLoading ++;
		} else {
			doneLoading = true;
		}
	}
}
