/*
 * Toggles a platform between a visible, solid sprite and a hidden one with its collider off. It
 * spends timeOn seconds active and timeOff seconds inactive. timeOffset shifts the schedule so
 * several platforms can alternate.
 */
using UnityEngine;

public class PlatformVanish : MonoBehaviour
{
	tk2dSprite sprite;
	BoxCollider collider;

	public float timeOn = 2;
	public float timeOff = 1;
	public bool active;
	public float timeOffset;
	float nextActionTime = 0;
	// Use this for initialization
	void Start ()
	{
		sprite = GetComponent<tk2dSprite>();
		collider = GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		togglePlatform();
	}
	
	void togglePlatform()
	{
		// nextActionTime grows by fixed amounts rather than from the current time, so late frames
		// do not shift the cycle. Example: with timeOn 2 and timeOff 1, toggles fall at 0, 2, 3,
		// 5, 6 and so on, plus timeOffset.
		if (Time.time-timeOffset > nextActionTime)
		{
			if (active)
			{
				active = false;
				sprite.spriteId = 16;
				nextActionTime += timeOff;
			}else{
				active = true;
				sprite.spriteId = 15;
				nextActionTime += timeOn;
			}
			collider.enabled = active;
		}
	}
}
