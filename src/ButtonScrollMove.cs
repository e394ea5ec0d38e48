/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class ButtonScrollMove : MonoBehaviour {	
	
	void Start () {	
	}
			
	void Update () {
		
	}
}
