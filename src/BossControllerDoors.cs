/*
 * Opens an array of doors one at a time in a repeating cycle: each door opens for onTime, and the
 * next step follows after timeToNext. Both times are divided by StyleManager.platformMovementRate
 * and StyleManager.worldTimeScale. Activate restarts the cycle at the first door, and Deactivate
 * closes every door and cancels the pending step.
 */
using UnityEngine;

public class BossControllerDoors : MonoBehaviour
{
	public MechanicalDoor[] doors;
	public float timeToNext;
	public float onTime;
	private int currentDoor;
	private bool active;

	void Start()
	{
		Activate();
	}

	public void Activate()
	{
		currentDoor = 0;
		active = true;
		AllClose();
		NextDoor();
	}

	public void Deactivate()
	{
		active = false;
		AllClose();
		CancelInvoke();
	}

	void ResetLevel()
	{
		AllClose();
	}

	void ResetScene()
	{
		AllClose();
	}

	void AllClose()
	{
		foreach(MechanicalDoor door in doors)
		{
			door.Close();
		}
	}

	/// <summary>
	/// Wraps to index 0 after the last door, so with 3 doors the order is 0, 1, 2, 0. With
	/// timeToNext 2, rate 1 and scale 0.5, the next step comes after 4 seconds.
	/// </summary>
	void NextDoor()
	{
		doors[currentDoor].Open(onTime/StyleManager.platformMovementRate/StyleManager.worldTimeScale);
		currentDoor++;

		if(currentDoor >= doors.Length)
		{
			currentDoor = 0;
		}

		Invoke("NextDoor", timeToNext/StyleManager.platformMovementRate/StyleManager.worldTimeScale);
	}

}
