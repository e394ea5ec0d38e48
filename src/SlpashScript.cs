using UnityEngine;
using System.Collections;

public class SlpashScript : MonoBehaviour {

	private float tParam;
	public UIPanel panelFade;
	public float speed = 3f;
	public float waitTime = 4f;
	public string loadNext;

	void Awake () {
		// The game's first code to run: the save is loaded, or made new, before the start menu.
		SaveLoad.Load();
		// Frame rate is capped at 60.
		Application.targetFrameRate = 60;
		StartCoroutine(StartLoading());
	}

	void Update () {
		// Fades in over 1/speed seconds, about 0.33 s at 3.
		if (tParam < 1f) {
			tParam += Time.deltaTime * speed;
			panelFade.alpha = Mathf.Lerp(0f, 1f, tParam);
		}
		if (Input.anyKey) {
			// The timed load is stopped so the level is not loaded twice.
			StopAllCoroutines();
			Application.LoadLevel(loadNext);
		}
	}

	IEnumerator StartLoading () {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(loadNext);
	}
}
