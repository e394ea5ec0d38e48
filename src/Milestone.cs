using UnityEngine;

/// <summary>
/// Data for one milestone; MilestoneManager.UnlockMilestone sets earned.
/// </summary>
public class Milestone : MonoBehaviour {
	
	public string unlockName;
	
	public string title;
	public string desc;
	public string spriteName;
	
	public bool earned;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
