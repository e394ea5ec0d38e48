/*
 * Holds a single game state, the active level name and a stamp count, created when first used.
 */
using UnityEngine;

public class gamestate : MonoBehaviour {
	
	private static gamestate instance;
	private string activeLevel;
	private int stamps;
	
	public static gamestate Instance
	{
		get
		{
			// The first access creates a new "gamestate" object, and later accesses return it.
			if(instance == null)
			{
				instance = new GameObject("gamestate").AddComponent<gamestate>();
			}
			return instance;
		}
	}
	
	public void OnApplicationQuit(){
		// Clears the static reference so no later access finds the old object.
		instance = null;
	}
	
	public void startState(){
		print("Creating a new game state");
		
		activeLevel = "Level 0";
		stamps = 0;
		
		// Loads the scene named "level0" after setting the level name and zeroing the stamp count.
		Application.LoadLevel("level0");
	}
	
	public string getLevel(){
		return activeLevel;
	}
	
	public void setLevel(string newLevel){
		activeLevel = newLevel;
	}
	
	public int getStamps(){
		return stamps;
	}
	
	public void addStamps(int stamps){
		// The parameter has the same name as the field, so the field is reached through this.
		this.stamps += stamps;
	}
}
