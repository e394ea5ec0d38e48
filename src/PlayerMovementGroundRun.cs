using UnityEngine;

public class PlayerMovementGroundRun : PlayerMovementGround 
{
    public float speedMaxRun = 7.0f;        // speed
    public float runJumpBonus = 1.5f;       // Jump bonus for running
    
    public float runningAccelPenalty=.900f;
    
    /// <summary>
    /// While Attack is held, accel is a flat 1 - runningAccelPenalty (0.1 by default), ignoring
    /// grounded and accelMod.
    /// </summary>
    protected override float CurrentAccelRate( bool grounded )
    {
        float currentAcccel = 1f;
        
        if( cInput.GetButton( "Attack" ) )
        {
            // penalty for shooting while running
            return ( 1f - runningAccelPenalty );
        }
        else
        {
            if(grounded)
            {
                return accelGround * PlayerMovement.accelMod;
            }
            else 
            {
                return accelAir * PlayerMovement.accelMod;
            }
        }
    }
    
    protected override float CurrentDeccelRate( bool grounded )
    {
        
        // While Attack is held, decel is runningAccelPenalty (0.9 by default), whether grounded or
        // not.
        if( cInput.GetButton( "Attack" ) )
        {
            // penalty for shooting while running
            return ( runningAccelPenalty );
        }
        else
        {
            if( grounded )
            {
                return deccelGround;
            }
            else
            {
                return deccelAir;
            }
        }

    }
    
    /// <summary>
    /// Attack doubles as the run button, raising the cap from speedMax to speedMaxRun.
    /// </summary>
    protected override float CurrentMaxSpeed()
    {
        // using a run button to increase max speed
        if( cInput.GetButton( "Attack" ) )
        {
            return speedMaxRun * PlayerMovement.speedMod;
        }
        else
        {            
            return speedMax * PlayerMovement.speedMod;
        }
    }
    
    protected override void JumpCheck()
    {
        float jumpMod = 0;        
        // The sign is dropped, so running either way earns the bonus.
        float currentXVelocity = Mathf.Abs( PlayerData.playerXVelocity );
        
        // Scales the jump by how far speed exceeds walking max. With speedMax 5: at 6, (6 - 5) /
        // (7 - 5) * 1.5 = 0.75, raised to 1 below; at 7 it gives 1.5.
        jumpMod = ( ( currentXVelocity - speedMax ) / ( speedMaxRun - speedMax ) ) * runJumpBonus;
        
        // Your standard Jump gets a slight bonus for at least being at the top speed of walking
        if( jumpMod < 1 )
        {
            jumpMod = 1;
        }
        
        JumpCheck( jumpForceInitial * jumpMod );
    }
}
