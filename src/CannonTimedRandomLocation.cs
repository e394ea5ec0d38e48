/*
 * On Start, collects the children of a child named "fireLocations". Before each shot it moves
 * fireLocation to one of them at random, so the inherited timed firing comes from changing points.
 */
using UnityEngine;
using System.Collections.Generic;

public class CannonTimedRandomLocation : CannonTimed {

	public List<Transform> fireLocations;

	protected override void Start() {
		// Locations are built before base.Start so the list is filled before any timed shot.
		BuildFireLocations();
		base.Start();
	}

	private void BuildFireLocations() {
		Transform t = gameObject.transform.FindChild("fireLocations");
		
		for(int i = 0; i < t.childCount; i++) {
			GameObject fireGO = t.GetChild(i).gameObject;
			fireLocations.Add(fireGO.transform);
		}
	}

	protected override void Fire() {
		Transform randomLocation = fireLocations[Random.Range(0, fireLocations.Count)].transform;
		fireLocation.transform.position = randomLocation.position;
		fireLocation.transform.rotation = randomLocation.rotation;

		base.Fire();
	}
}
