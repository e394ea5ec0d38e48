/*
 * Moves the camera by finding a named trigger object in the scene and calling UpdateCamera on its
 * CamControl.
 */
using UnityEngine;

public class SelectScreenCameraControl : MonoBehaviour {
	
	public void MoveCameraToStyles(){
		GameObject.Find("camTriggerStyles").GetComponent<CamControl>().UpdateCamera();
	}
	
	public void MoveCameraToCharacters()
	{
		GameObject.Find("camTriggerCharacters").GetComponent<CamControl>().UpdateCamera();
	}
}
