/*
 * Tilts the object when the player enters its trigger, then tilts it back by the same amount. The
 * tilt grows with the player's horizontal velocity, and shaking blocks re-triggering until both
 * halves finish.
 */
using UnityEngine;

public class SceneryShake : MonoBehaviour {

	public Collider collider;
	private bool shaking = false;
	public float rotationValueBase = 25f;
	public float rotationValue = 0f;
	public float rotateTime = 0.75f;
	private int rotationDir = 1;
	public LcdShake lcdShake;
	public GameObject shakeTarget;
	
	void Start()
	{
		collider = gameObject.GetComponent<Collider>();
		SetRandomValues();
		
		if(shakeTarget == null)
		{
			shakeTarget = gameObject;
		}
	}

	void SetRandomValues()
	{
		// Base angle becomes 0.5 to 1.5 times its value; rotateTime becomes 0.5 to 0.75 times its
		// value.
		rotationValueBase *= UnityEngine.Random.Range(0.5f,1.5f);
		rotateTime *= UnityEngine.Random.Range(1f,1.5f)/2f;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") && !shaking)
		{
			// The sign of the player's x velocity sets the tilt direction, so walking either way
			// tilts the object opposite ways.
			rotationValue = rotationValueBase*PlayerData.playerXVelocity;
			
			ShakeStart();
		}
	}
	
	void ShakeStart() 
	{
		// When currentStyle is 4, no shake starts.
		if(StyleManager.currentStyle != 4)
		{
			ShakeStartNorm();
		}
		
	}
	void ShakeStartNorm() 
	{
		shaking = true;
		iTween.RotateAdd(shakeTarget, iTween.Hash("z", -rotationValue, "Time", rotateTime, "easeType", iTween.EaseType.easeOutQuad));
		// The return tween adds back the same angle, so the net rotation is zero; EndShaking
		// follows after another rotateTime.
		Invoke("RotateSpriteBack",rotateTime);
	}
	void ShakeStartLcd() 
	{
		lcdShake.Shake();
	}
	void RotateSpriteBack() 
	{
		iTween.RotateAdd(shakeTarget, iTween.Hash("z", rotationValue, "Time", rotateTime, "easeType", iTween.EaseType.easeInCubic));
		Invoke("EndShaking",rotateTime);
	}
	void EndShaking() 
	{
		shaking = false;
	}
}
