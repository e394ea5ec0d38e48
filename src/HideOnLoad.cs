/*
 * Logs and deactivates its game object when Resetlevel or Hide is invoked.
 */
using UnityEngine;

public class HideOnLoad : MonoBehaviour
{

	void Resetlevel() {
		print("HoL RESET");
		Hide();
	}

	void Hide() {
		print("HideOnLoad"); 
		gameObject.SetActive(false);
	}
}
