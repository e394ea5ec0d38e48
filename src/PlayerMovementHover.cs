/*
 * Replaces the held-jump behaviour with a limited hover. hoverLengthCurrent counts the held frames
 * used, up to hoverLength. The energy slider shows the share left. Releasing the jump while
 * airborne, or moving on ground or a wall, gives energy back.
 */
using UnityEngine;

public class PlayerMovementHover : PlayerMovementGround 
{
    public int hoverLength = 60;
    public int hoverLengthCurrent = 0;
    /// <summary>
    /// Counts airborne frames without the jump held, so refills happen only on every eighth such
    /// frame.
    /// </summary>
    int hoverRecoverCounter;

    public string hoverAudio = "chegamiHover";
    
    public float maxAscensionSpeed = 5;
    
    public UISlider energySlider;
    
    protected override void OnEnable()
    {
        energySlider.gameObject.SetActive( true );
        
        base.OnEnable();
    }
    
    void OnDisable()
    {
        energySlider.gameObject.SetActive( false );
    }
    
    protected override void JumpHeld()
    {
        if( hoverLengthCurrent < hoverLength )
        {
            if( !AudioController.IsPlaying( hoverAudio ) )
            {
                AudioController.Play( hoverAudio );
            }
            
            hoverLengthCurrent++;
            
            UpdateEnergySlider();
            
            // Adds lift only on every sixth hover frame; with hoverLength 60 that is 10 pushes per
            // full hover.
            if( hoverLengthCurrent % 6 == 0 )
                PlayerMovement.velocity.y += jumpForce * Time.deltaTime;
            
            // Caps the shared upward velocity so repeated pushes cannot exceed maxAscensionSpeed.
            if( PlayerMovement.velocity.y > maxAscensionSpeed )
                PlayerMovement.velocity.y = maxAscensionSpeed;
        }
        else
        {
            if( AudioController.IsPlaying( hoverAudio ) )
            {
                AudioController.Stop( hoverAudio );
            }
        }
    }
    
    protected override void CheckJumpHold()
    {
        if( jumpHeld )
        {
            JumpHeld();
        }
    }
    
    protected override void MovementAir()
    {
        if( !jumpHeld )
        {
            if( AudioController.IsPlaying( hoverAudio ) )
            {
                AudioController.Stop( hoverAudio );
            }
            
            hoverRecoverCounter++;
            
            // While airborne, refills on every eighth frame; on ground or a wall, the refill runs
            // each time those movement methods do.
            if( hoverRecoverCounter%8==0 )
            {             
                RefillHoverEnergy();
            }
        }
        
        base.MovementAir();
    }
    protected override void MovementGround()
    {
        RefillHoverEnergy();
    
        base.MovementGround();
    }

    protected override void MovementWallRiding()
    {
        RefillHoverEnergy();
        
        base.MovementWallRiding();
    }
    
    void RefillHoverEnergy()
    {
        if( hoverLengthCurrent > 0 )
        {
            print( "RefillEnergy" );
            // Restores 4 frames of hover per refill and clamps at zero, so 45 used frames need 12
            // refills.
            hoverLengthCurrent -= 4;
            
            if( hoverLengthCurrent < 0 )
                hoverLengthCurrent = 0;
           
            UpdateEnergySlider();
        }
    }
    
    public virtual void UpdateEnergySlider()
    {
        // Shows the fraction remaining: hoverLength 60 with 45 used gives (60 - 45) / 60 = 0.25.
        energySlider.sliderValue = (float)( hoverLength - hoverLengthCurrent ) / (float)hoverLength;
    }
}
