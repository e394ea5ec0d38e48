/*
 * Copies this trigger's rotation onto any object tagged Player that enters it.
 */
using UnityEngine;

public class SetRotation : MonoBehaviour {
	
	public void OnTriggerEnter(Collider other){
		if (other.CompareTag("Player"))
		{
			print ("SetRotation");
			other.transform.rotation = transform.rotation;
		}
	}
}
