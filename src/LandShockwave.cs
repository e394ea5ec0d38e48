/*
 * Fires the referenced cannon when Landed is called.
 */
using UnityEngine;

public class LandShockwave : MonoBehaviour
{
	
	public CannonPlain cannonPlain;
	
	public void Landed(){
		cannonPlain.Fire();
	}
}
