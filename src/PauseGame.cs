/*
 * Holds the global pause state in static fields and sets Time.timeScale to match. pauseDisable
 * stays true while paused and for a few frames after resuming, and Update counts those frames
 * down.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
	public static bool paused;
	public static bool pauseDisable;
	static int countdown = 10;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!paused && pauseDisable)
		{
			countdown--;
			if (countdown <= 0)
			{
				pauseDisable = false;
			}
		}
	}
	
	public static void Pause(bool pause)
	{
		if (pause)
		{
			Time.timeScale = 0;
			pauseDisable = true;
			// After resuming, pauseDisable clears only after 15 unpaused Update frames; the
			// initial 10 applies only before the first Pause.
			countdown = 15;
		}else{
			Time.timeScale = 1;
		}
		paused = pause;
	}
}
