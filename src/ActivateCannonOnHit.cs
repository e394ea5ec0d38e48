/*
 * Fires the linked cannon when a trigger is entered by a bullet whose tag the two flags allow.
 */
using UnityEngine;

public class ActivateCannonOnHit : MonoBehaviour {
	public CannonBase cannonBase;
	public bool enemyTrigger;
	public bool playerTrigger = true;
	void OnTriggerEnter(Collider other){
		// && binds tighter than ||, so each flag gates only its own bullet tag.
		if(playerTrigger && other.CompareTag("BulletPlayer") || 
			enemyTrigger && other.CompareTag("BulletEnemy"))
		{
			cannonBase.FireCannon();
		}
	}
}
