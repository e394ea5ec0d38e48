/*
 * Cross-fades a ScreenOverlay between textures and target intensities kept per style id.
 * StyleChange looks up the style's values and raises a fade flag. Update then lowers the overlay
 * intensity each frame until it is within one step of zero, swaps in the new texture, and raises
 * the intensity back toward the style's target.
 */
using UnityEngine;
using System.Collections.Generic;

public class OverlayAdjust : MonoBehaviour
{
	public Dictionary<int, Texture2D> overlayTextures = new Dictionary<int, Texture2D>();
	public Dictionary<int, float> overlayIntensity = new Dictionary<int, float>();
	public float changeSpeed = 0.1f;
	public float[] floatTemp;
	public ScreenOverlay screenOverlay;
	
	float setIntensity;
	Texture2D setTexture;
	bool fadeOverlay;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (fadeOverlay)
		{
			// Example: with changeSpeed 0.1, an intensity of 0.35 steps to 0.25, 0.15 and 0.05,
			// and then the texture swaps with 0.05 still showing.
			if (screenOverlay.intensity > changeSpeed)
			{
				screenOverlay.intensity -= changeSpeed;
			}else{
				screenOverlay.texture = setTexture;
				fadeOverlay = false;
			}
		}else{
			if (screenOverlay.intensity < setIntensity)
			{
				screenOverlay.intensity += changeSpeed;
			}
		}
	}
	
	public void StyleChange(int styleId)
	{
		// Both dictionaries must hold styleId. Otherwise the indexer throws KeyNotFoundException
		// and fadeOverlay is never set.
		setIntensity = overlayIntensity[styleId];
		setTexture = overlayTextures[styleId];
		fadeOverlay = true;
	}
	
	void UpdateOverlay()
	{
		if (Mathf.Abs(screenOverlay.intensity - setIntensity) > 0.05f)
		{
			if (screenOverlay.intensity < setIntensity)
			{
				screenOverlay.intensity += 0.05f;
			}else{
				screenOverlay.intensity -= 0.05f;
			}
		}
	}
}
