/*
 * At start, gives the rigidbody an instant local velocity change, ignoring mass.
 */
using UnityEngine;

public class AddForce : MonoBehaviour 
{

	void Start () 
	{
		GetComponent<Rigidbody>().AddRelativeForce(0f, 1f, 1f,ForceMode.VelocityChange);	
	}
	
	void Update () 
	{
		
	}
}
