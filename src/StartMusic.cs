using UnityEngine;

public class StartMusic : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Started in Awake so music begins before any Start in the scene.
        AudioController.PlayMusicPlaylist();		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
