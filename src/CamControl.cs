using UnityEngine;
using System;

/// <summary>
/// Scriptable camera system that attaches to a trigger and allows developers to set the position, rotation and tracking mode of the orthographic camera. 
/// </summary>

public class CamControl : MonoBehaviour {
	
	/// <summary>
	/// Set modes write SmoothCamera2D targets, Z always included; MoveTo tweens and also writes
	/// them; JustMove only tweens.
	/// </summary>
	public enum Mode {SetX, SetY, SetAll, MoveTo, JustMove};
	public enum Track {TrackX, TrackY, TrackBoth, TrackNone};
	
	private Transform 	targetTransform;	
	
	/// <summary>
	/// Stored in the static SmoothCamera2D.currentTriggerId; must not be 9999, the value both
	/// resets use so that any trigger fires next.
	/// </summary>
	public int 	 		triggerId;
	
	public GameObject	camera;
			
	private bool		checkStay;
	
	public float 		time = 3f;

	public Track track = Track.TrackBoth;
	 
	public Mode mode = Mode.SetAll;
	
	public void ResetLevel () {	
		SmoothCamera2D.currentTriggerId = 9999;
	}
	
	public void ResetScene () {
		SmoothCamera2D.currentTriggerId = 9999;
	}

	// Use this for initialization
	void Start () {				
		// The target pose is the first Camera found on this object or its children.
		targetTransform = GetComponentInChildren<Camera>().transform;
		
		if (camera == null) {
			try {
				// Falls back to the main camera and stays null when there is none.
				camera = Camera.main.gameObject;
			} catch (NullReferenceException) {}
		}					
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	
	public void UpdateCamera () {
		//only if the character Entering the collider isn't the one responsible for setting the current trigger
		if (SmoothCamera2D.currentTriggerId == triggerId) {
			return;
		}
		SmoothCamera2D.currentTriggerId = triggerId;
		
		//Since for now there is only one SmoothCamera2D component on the Camera Object the Camera should be set to, I use this one rather than an array of all cameras.
		
		iTween.Stop(camera.gameObject);
		
		// Tweens already running on the camera are stopped first, so a new trigger replaces a
		// half-finished move.
		switch (mode) {
			case Mode.SetX:
				camera.GetComponent<SmoothCamera2D>().setX = targetTransform.position.x;
				camera.GetComponent<SmoothCamera2D>().setZ = targetTransform.position.z;
				break;
				
			case Mode.SetY:
				camera.GetComponent<SmoothCamera2D>().setY = targetTransform.position.y;
				camera.GetComponent<SmoothCamera2D>().setZ = targetTransform.position.z;
				break;
				
			case Mode.SetAll:
				camera.GetComponent<SmoothCamera2D>().setX = targetTransform.position.x;
				camera.GetComponent<SmoothCamera2D>().setY = targetTransform.position.y;
				camera.GetComponent<SmoothCamera2D>().setZ = targetTransform.position.z;
				break;
				
			case Mode.MoveTo:
				// SetRatio is called on this object when the move ends.
				iTween.MoveTo(camera.gameObject, iTween.Hash(  
						"position", targetTransform.position,  
						"time", time,  
						"easetype", iTween.EaseType.easeInOutCubic,				
						"oncomplete", "SetRatio",  
		   				"oncompletetarget", gameObject  
				));	
				camera.GetComponent<SmoothCamera2D>().setX = targetTransform.position.x;
				camera.GetComponent<SmoothCamera2D>().setY = targetTransform.position.y;
				camera.GetComponent<SmoothCamera2D>().setZ = targetTransform.position.z;
				
				break;
		
			case Mode.JustMove:
				iTween.MoveTo(camera.gameObject, iTween.Hash(  
						"position", targetTransform.position,  
						"time", time,  
						"easetype", iTween.EaseType.easeInOutCubic,				
						"oncomplete", "SetRatio",  
		   				"oncompletetarget", gameObject  
				));		
				
				break;
		}
		
		// Rotation always tweens, even in Set modes, over the same time; without oncompletetarget
		// iTween sends SetRatio to the camera object.
		iTween.RotateTo(camera.gameObject, iTween.Hash(  
				"rotation", targetTransform.rotation.eulerAngles,  
				"time", time,  
				"easetype", iTween.EaseType.easeInOutSine,				
				"oncomplete", "SetRatio"
				));		
		
		// A camera without SmoothCamera2D throws here; the catch leaves scrolling unchanged.
		try {
			switch (track) {
				case Track.TrackX:
					camera.GetComponent<SmoothCamera2D>().SetScrolling(true, false);
					break;
					
				case Track.TrackY:
					camera.GetComponent<SmoothCamera2D>().SetScrolling(false, true);
					break;
					
				case Track.TrackBoth:
					camera.GetComponent<SmoothCamera2D>().SetScrolling(true, true);
					break;
				
				case Track.TrackNone:
					camera.GetComponent<SmoothCamera2D>().SetScrolling(false, false);
					break;
			}
		} catch (NullReferenceException) {
			
		}
	}
	
	public void SetRatio () {
	}
}
