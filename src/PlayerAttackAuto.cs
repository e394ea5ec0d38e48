/*
 * Fires attacks without input once delayCounter reaches zero, and does nothing while PlayerBase is
 * Dead or Switching.
 */
using UnityEngine;

public class PlayerAttackAuto : PlayerAttack 
{
	void Start()
	{
        // Staggers the first shot: an attackDelay of 2 gives a first wait between 1.5 and 3
        // seconds.
        delayCounter = attackDelay * Random.Range( 0.75f, 1.5f );
	}

	public override void Update () 
	{
		if( PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching )
		{
			return;
		}
		if( delayCounter <= 0 )
		{
			LaunchAttack();
		}
		else
		{
	    	delayCounter -= Time.deltaTime;
		}
	}
}
