/*
 * Startles the linked critter when a collider tagged startleTag enters this trigger.
 */
using UnityEngine;

public class CritterStartle : MonoBehaviour 
{
	public string startleTag = "Player";
	
	public CritterBase critter;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag (startleTag))
			critter.Startle();
	}
}
