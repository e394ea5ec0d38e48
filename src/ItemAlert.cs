/*
 * Raises an alert through AlertManager the first time a Player-tagged collider enters the trigger.
 * It is either a plain alert or a pausing one that waits for unpauseInput.
 */
using UnityEngine;

public class ItemAlert : MonoBehaviour
{

	bool alertSet;

	public enum AlertType
	{
		Alert,
		PauseAlert
	}

	public AlertType alertType = AlertType.Alert;
	public string alertText = string.Empty;
	public Color alertColor = Color.white;
	public string unpauseInput = string.Empty;

	public void OnTriggerEnter(Collider other) {
		
		// alertSet makes this fire once per instance.
		if (!alertSet && other.CompareTag("Player")) {
			alertSet = true;

			switch (alertType) {

			case AlertType.Alert:
				AlertManager.SetAlert(alertText, alertColor);
				break;

			case AlertType.PauseAlert:
				AlertManager.SetPauseAlert(alertText, alertColor, unpauseInput);
				break;

			}

		}

	}

}
