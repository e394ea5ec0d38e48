/*
 * Eases a depth-of-field camera's focalSize toward the focus that StyleChange picks, moving 0.5
 * per frame until it is within 0.5 of the target.
 */
using UnityEngine;
using System.Collections.Generic;

public class FocusAdjust : MonoBehaviour {
	
	public DepthOfField34 camera;
	
	private float setFocus;
	public Dictionary<int, float> cameraFocus = new Dictionary<int, float>();
	public float changeSpeed = .1f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Mathf.Abs(camera.focalSize - setFocus) > .5f) {
			if (camera.focalSize < setFocus) {
				camera.focalSize += 0.5f;
			} else {
				camera.focalSize -= 0.5f;
			}
		}
	}
	
	public void StyleChange(int styleId) {
		// A styleId with no entry in cameraFocus throws.
		setFocus = cameraFocus[styleId];
	}
}
