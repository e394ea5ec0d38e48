/*
 * Draws a start button that creates the game state and loads the first level.
 */
using UnityEngine;

public class gamestart : MonoBehaviour {
	void OnGUI(){
		if(GUI.Button(new Rect( 30, 30, 150, 30), "Start Game")){
			startGame();
		}
	}
	
	void startGame(){
		print("Starting game");
		// Keeps the state object alive through the level load that startState does next.
		DontDestroyOnLoad(gamestate.Instance);
		gamestate.Instance.startState();
	}
}
