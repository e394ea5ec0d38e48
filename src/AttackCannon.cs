/*
 * Fires pooled bullets and an effect on a repeating cycle of delays. Each delay is shortened by
 * StyleManager's enemy fire rate and world time scale.
 */
using UnityEngine;


public class AttackCannon : MonoBehaviour
{
	public float[] delays;
	public int currentDelay;
	public string effectName = string.Empty;
	public string bulletName = string.Empty;
	private string spriteName = string.Empty;
	private Transform fireLocation;
	private Transform effectLocation;
	private tk2dAnimatedSprite sprite;
	private ActiveZone activeZone;
	public float timeStamp;
	public float timeOffset;
	
	private void Awake()
	{
	}

	void Start ()
	{
		sprite = GetComponent<tk2dAnimatedSprite>();
		spriteName = sprite.CurrentClip.name.Split ('_')[0];
		effectLocation = transform.FindChild("effectPoint").transform;
		fireLocation = transform.FindChild("bulletPoint").transform;
		activeZone = GetComponent<ActiveZone>();
		
		// Subtracting timeOffset backdates the timer, so cannons with different offsets fire out
		// of step.
		timeStamp = Time.fixedTime - timeOffset;
	}
	
	public void ResetLevel()
	{
	}
	
	public void ResetTime()
	{
		timeStamp = Time.fixedTime - timeOffset;
	}
	
	void FixedUpdate()
	{		
		if(!sprite.Playing)
		{
			sprite.Play(spriteName + "_idle");
		}
		// For example, a delay of 2 with fire rate 1 and time scale 2 gives 1 second between
		// shots.
		float delayTotal = delays[currentDelay]/(StyleManager.enemyFireRate * StyleManager.worldTimeScale);
		
		if((Time.fixedTime - timeStamp) >= (delayTotal))
		{
			Fire();
			currentDelay = currentDelay + 1;
			if(currentDelay >= delays.Length)
			{
				currentDelay = 0;
			}
		}
	}
	
	void Fire() 
	{
		if(activeZone.inActiveZone)
		{
			sprite.Play(spriteName + "_fire");
			PoolManager.Pools["Bullet"].Spawn(PoolManager.Pools["Bullet"].prefabs[bulletName], fireLocation.position, fireLocation.rotation);
			EffectManager.CreateEffect(effectName,effectLocation);
		}
		// The timer resets even when out of the active zone, so the delay cycle keeps advancing
		// off-screen without firing.
		timeStamp = Time.fixedTime;
	}
}
