/*
 * Logs this platform's type string whenever the player starts touching it.
 */
using UnityEngine;

public class PlatformType : MonoBehaviour {

	public string platType;

    void OnCollisionEnter(Collision collision) {
        if (collision.collider.CompareTag("Player")) {
            print("On Plat: " + platType);
        }
    }

}
