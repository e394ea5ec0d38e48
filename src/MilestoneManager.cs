/*
 * Builds a static lookup by unlockName from the inspector's milestone list each Start, clearing
 * entries from the previous scene. UnlockMilestone marks a milestone earned and raises an alert.
 */
using UnityEngine;

using System.Collections.Generic;

public class MilestoneManager : MonoBehaviour
{
	public static int stepsTaken;
	
	public Milestone[] milestonesTemp;
	public static Dictionary<string, Milestone> milestones = new Dictionary<string, Milestone>();

	// Use this for initialization
	void Start () {
		milestones.Clear();
		for (int i = 0; i < milestonesTemp.Length; i++) {
			print ("Filling milestones: " + milestonesTemp[i].unlockName);
			// A duplicate unlockName within one level throws.
			milestones.Add(milestonesTemp[i].unlockName, milestonesTemp[i]);
		}
	}
	
	public static void MilestoneCheckSteps() {
	}
	
	public static void UnlockMilestone(Milestone milestone) {
		milestone.earned = true;
		// The alert text is fixed rather than taken from the milestone.
		AlertManager.SetMilestone("MILESTONE!", "test");
	}
}
