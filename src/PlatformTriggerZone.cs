/*
 * Activates the linked vanishing-platform controller when the player enters this trigger, and
 * deactivates it on exit.
 */
using UnityEngine;

public class PlatformTriggerZone : MonoBehaviour {

    public VanishingPlatformController platformController;
    private bool activated;

    void OnTriggerEnter (Collider other) {
        // Repeated enters are ignored until an exit clears the flag.
        if (activated) return;
        if (other.CompareTag("Player")) {
            activated = true;
            platformController.Activate();
        }
    }
    
    void OnTriggerExit (Collider other) {
        if (other.CompareTag("Player")) {
            activated = false;
            platformController.Deactivate();
        }
    }
}
