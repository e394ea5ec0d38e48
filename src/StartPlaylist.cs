using UnityEngine;

public class StartPlaylist : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Starts the playlist once, when Start runs.
		AudioController.PlayMusicPlaylist();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
