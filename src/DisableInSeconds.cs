/*
 * Deactivates its GameObject a set number of seconds after each enable.
 */
using UnityEngine;

public class DisableInSeconds : MonoBehaviour 
{
	public float seconds;
	void OnEnable()
	{
		Invoke("DisableThis", seconds);
	}
	void DisableThis()
	{
		gameObject.SetActive(false);
	}
}
