/*
 * When OnSpawned runs, pushes the item along its local up axis with launchForce/20 (0.2 by
 * default) and clears its rotation.
 */
using UnityEngine;

public class ItemLaunch : MonoBehaviour {
	public Rigidbody rigidbody;
	public float launchForce = 4f;
	
	public void OnSpawned() {
		rigidbody.AddRelativeForce(new Vector3(0, launchForce/20f, 0));
		
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
	}
}
