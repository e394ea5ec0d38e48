/*
 * Builds a charge shot from how long the attack button is held. Each frame UpdateCharge runs
 * before the base update. While the button is down, heldTime grows and one charge sound starts. On
 * any frame the button is up, the highest charge level that heldTime has passed is fired, and the
 * timer and sound are reset. The three public arrays are parallel, indexed by charge level, and
 * their times should ascend.
 */
using UnityEngine;

public class PlayerAttackCharge : PlayerAttack {
	
    public string[] chargeBulletNames;
    public float[] chargeBulletTimes;
    public string[] chargeBulletSounds;
    
    /// <summary>
    /// Seconds the button has been held; set back to zero on every frame the button is up.
    /// </summary>
    public float heldTime = 0;
    /// <summary>
    /// Set once a charge sound starts, so each hold plays only one sound and never restarts it each
    /// frame.
    /// </summary>
    public bool playingChargeAudio = false;
    // Use this for initialization
    
	void Start()
	{
		base.Start();
	}
    
    public override void Update()
    {
		UpdateCharge();
		base.Update();
    }
    
    private void UpdateCharge()
    {
        if( cInput.GetButton( button ) )
        {
            heldTime += Time.deltaTime;
           
            ChargeSound();

        	playerAnimation.AttackAnimation();
        }
        else
        {
            ReleaseCharge();
        }
    }
    
    // charges sound effect for attack
    void ChargeSound()
    {
        if( playingChargeAudio )
            return;
            
        // Scans from the last level down, so with times {0, 0.5, 1.5} the sound chosen is that of
        // the first threshold heldTime passes during the hold.
        for( int i = chargeBulletTimes.Length - 1; i >= 0; i-- )
        {
            if( heldTime > chargeBulletTimes[ i ] )
            {
                playingChargeAudio = true;
                
                AudioController.Play( chargeBulletSounds[ i ], this.gameObject.transform );
                
                // Setting i to -1 ends the loop after the first match.
                i = -1;
            }
        } // for
    }
    
    // stops the charge audio that is playing
    void StopChargeSound()
    {
        if( !playingChargeAudio )
            return;
            
        AudioController.Stop( chargeBulletSounds[ 0 ], 0.1f );
        
        playingChargeAudio = false;
    }
    
    // determines which charge to fire from HoldTime
    void ReleaseCharge()
    {
        // With times {0, 0.5, 1.5} and heldTime 0.8, index 2 fails (0.8 > 1.5 is false) and index
        // 1 fires; a heldTime of 0 passes no non-negative threshold, so idle frames fire nothing.
        for( int i = chargeBulletTimes.Length - 1; i >= 0; i-- )
        {
            if( heldTime > chargeBulletTimes[ i ] )
            {
                heldTime = 0;
                FireCharge( i );
                
                i = -1;
            }
        } // for
        
        StopChargeSound();
        
        playingChargeAudio = false;
        heldTime = 0;
    }
    
    
    // do the actual attack you can possibly change this later
    private void FireCharge( int chargeId )
    {
        Transform bulletSpawnPointToUse;
        
        // Spawns from the left point when the sprite is flipped and from the right point
        // otherwise.
        if( playerAnimation.IsFlipped() )
            bulletSpawnPointToUse = bulletPointLeft;
        else
        	bulletSpawnPointToUse = bulletPointRight;

        // The prefab is looked up by name in the "Bullet" pool, so each chargeBulletNames entry
        // must match a prefab name there.
        PoolManager.Pools[ "Bullet" ].Spawn(
            PoolManager.Pools[ "Bullet" ].prefabs[ chargeBulletNames[ chargeId ] ],
            bulletSpawnPointToUse.position, bulletSpawnPointToUse.rotation );

        // play animation
        playerAnimation.AttackAnimation();

        // Restarts the attack cooldown after a charge shot.
        delayCounter = attackDelay;
    }
}
