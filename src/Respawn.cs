/*
 * Reactivates toReset and forwards ResetLevel to it, if any receiver exists.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {

	public GameObject toReset;
	
	public void ResetLevel()
	{
		toReset.SetActive(true);
		toReset.SendMessage("ResetLevel",SendMessageOptions.DontRequireReceiver);
	}
}
