/*
 * Base class for platforms that detect whether the player is standing on them. The trigger
 * callbacks record when the player enters or leaves. FixedUpdate marks playerIsOn once the player
 * has been inside while not airborne for playerOnDelay seconds. Subclasses override SetPlayerOn,
 * ExitPlatform and ResetLevel and call these steps.
 */
using UnityEngine;

public class PlatformBase : MonoBehaviour
{
	public bool platformIsOn = true;
	public bool playerIsOn;
	
	int platformId;
	float playerOnDelay = 0.01f;
	float playerOnDelayCounter;
	protected Vector3 spawnPosition = Vector3.zero;
	
	bool playerInTrigger;
	
	protected virtual void Start ()
	{
		platformId = Random.Range(0,9999);
		spawnPosition = transform.position;
	}
	
	protected virtual void ResetLevel ()
	{
		ResetPosition();
		playerIsOn = false;
		playerInTrigger = false;
		playerOnDelayCounter = 0;
	}
	
	protected void ResetPosition ()
	{
		// A platform that spawned exactly at the world origin counts as having no spawn position
		// and is not moved back.
		if (spawnPosition != Vector3.zero)
		{
			transform.position = spawnPosition;
		}
	}
	
	protected virtual void FixedUpdate ()
	{
		CheckIfPlayerOn();
	}
	
	protected void CheckIfPlayerOn()
	{
		// The delay accumulates only while the player is not in the Air state, so a player jumping
		// through the trigger is not counted as standing on the platform.
		if (playerInTrigger && !playerIsOn && PlayerBase.state != PlayerBase.State.Air)
		{
			playerOnDelayCounter += (1*Time.deltaTime);
			if (playerOnDelayCounter >= playerOnDelay)
			{
				SetPlayerOn();
			}
		}
	}
	
	protected virtual void SetPlayerOn()
	{
		playerIsOn = true;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Re-entering resets the count, so the delay always starts again from zero.
			playerIsOn = false;
			playerInTrigger = true;
			playerOnDelayCounter = 0;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			ExitPlatform();
		}
		
	}
	
	protected virtual void ExitPlatform()
	{
		playerIsOn = false;
		playerInTrigger = false;
	}
}
