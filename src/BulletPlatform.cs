/*
 * Bullet that becomes a temporary platform when touched by an object tagged freezeTag. It swaps
 * its bullet child for its platform child and stops moving. After platformTime seconds it either
 * self-destructs or reverts to a bullet, blinking during the last 0.75 seconds. Every spawn starts
 * in bullet form.
 */
using UnityEngine;

public class BulletPlatform : BulletMove
{
	public bool isPlatform;
	public bool destroyAfterPlat;
	public GameObject goBullet;
	public GameObject goPlatform;
	public float platformTime = 3f;
	public string freezeTag = "PlayerBullet";
	public BlinkSprite platformBlink;
	public SelfDestruct destructTimer;

	protected override void OnSpawned()
	{
		TurnIntoBullet();
		base.OnSpawned();
	}

	void OnTriggerEnter(Collider other)
	{	
		if(other.CompareTag(freezeTag))
		{
			TurnIntoPlat();

			// Removes the freezing shot through the SelfDestruct on its collider's parent.
			other.transform.parent.GetComponent<SelfDestruct>().DestroyNow();
		}
	}

	protected override void Update () 
	{
		if(!isPlatform)
		{
			MoveBullet();
		}
	}

	public void TurnIntoPlat()
	{
		// Cancels every pending Invoke on this component, so a second freeze restarts the
		// countdown instead of keeping the earlier timers.
		CancelInvoke();
		goPlatform.SetActive(true);
		goBullet.SetActive(false);
		isPlatform = true;

		destructTimer.ResetTimer(platformTime);

		// With platformTime 3, blinking starts at 2.25 seconds and the end action runs at 3
		// seconds.
		Invoke("BeginBlink", platformTime - 0.75f);

		if(destroyAfterPlat)
		{
			Invoke("DestroyPlatform", platformTime);
		}
		else
		{
			Invoke("TurnIntoBullet", platformTime);
		}
	}

	void DestroyPlatform()
	{
		SelfDestruct();
	}

	void BeginBlink()
	{
		platformBlink.BeginBlinking();
	}

	void TurnIntoBullet()
	{
		goBullet.SetActive(true);
		goPlatform.SetActive(false);
		isPlatform = false;
	}
}
