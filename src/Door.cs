using UnityEngine;

public class Door : MonoBehaviour 
{
	///store the player when we enter this trigger
	protected Collider playerCollider;
	bool nowChanging = false;
	///identifier for the effect we open to move
	public string effectName = "switchDeathBall";
	///where should the effect appear?
	public Transform effectLocation;
	///how long do we hold up to use a door?
	public float holdLength = 0.5f;
	///hold the holding time on the button
	private float currentHold = 0;
	///where should the player be moved to?
	public Transform moveTo;
	///delay moving the player at all
	public float moveDelay = 0.2f;
	
	public GameObject enterProgressBar;
	///is the player standing in our trigger?
	bool playerInTrigger = false;

	///when a level is loaded, we need to set player in trigger to false
	///since the player is no longer in this door's collider - this fixes bugs
	///where the player enters a door way, gets moved to next level then they can't
	///use a door in that level because this is showing that the player is STILL
	///in the doorway's colider
	protected virtual void OnLevelWasLoaded()
	{
		playerInTrigger = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			playerCollider = other;
			playerInTrigger = true;
			currentHold = 0;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			playerInTrigger = false;
		}
	}

	protected virtual void Update()
	{
		if (!nowChanging && playerInTrigger)
		{
			CheckEntry();
		}
	}

	protected virtual void CheckEntry()
	{
		if (cInput.GetKey("up"))
		{
			currentHold += Time.deltaTime;
		}
		else
		{
			// Releasing "up" drains at half the fill rate, so a brief release keeps most of the
			// progress.
			currentHold -= Time.deltaTime / 2;
		}
		
		if (currentHold < 0)
		{
			currentHold = 0;
		}
		
		// Bar width is the hold fraction: 0.25 seconds held of a 0.5 hold length gives a scale of
		// 0.5.
		enterProgressBar.transform.localScale = new Vector3(currentHold / holdLength, 1, 1);
		
		if (currentHold >= holdLength)
		{
			// Set before EnterDoorway so neither Update nor OnTriggerStay can start a second
			// entry.
			nowChanging = true;
			EnterDoorway();
		}
	}

	void OnTriggerStay(Collider other)
	{
		// A second entry path that fires once the hold is already full; nowChanging stops it
		// repeating an entry that Update already started.
		if (other.CompareTag("Player") && cInput.GetKey("up") && !nowChanging)
		{
			if(currentHold >= holdLength)
			{
				nowChanging = true;
				EnterDoorway();
			}
		}
	}

	protected virtual void EnterDoorway()
	{
		DoorwayEffect();
		// The player moves only after moveDelay, so the effect starts at the door first.
		Invoke("MovePlayer", moveDelay);
	}

	protected virtual void DoorwayEffect()
	{
		EffectManager.CreateEffect(effectName, effectLocation);
	}

	protected virtual void MovePlayer()
	{
		// Uses the last collider that entered, so a player must have entered this trigger first.
		playerCollider.transform.position = moveTo.position;
		nowChanging = false;
	}
}
