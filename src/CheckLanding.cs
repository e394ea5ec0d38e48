/*
 * Calls the item's ItemLanded when this collider hits a Ground-tagged object.
 */
using UnityEngine;

public class CheckLanding : MonoBehaviour {

	public Item item;

	void OnCollisionEnter(Collision collision) {

		if (collision.gameObject.CompareTag("Ground")) {
			item.ItemLanded();
		}
	}

}
