using UnityEngine;

/// <summary>
/// Base for movement modes. The static fields are shared by every instance and act as global
/// modifiers.
/// </summary>
public class PlayerMovement : MonoBehaviour 
{
    #region GlobalValues
    public static Vector3 velocity = new Vector3( 0, 0, 0 );
    
    public static float bounceForce = 1f;
    public static float movementMod = 1f; // sometimes you want to stop.... so we'll have a movement mod that the bounce can turn off
    
    public static float gravityMod = 1f;
    
    public static float jumpMod = 1f;
    
    public static float speedMod = 1f;
    public static float accelMod = 1f;
    public static float deccelMod = 1f;
    
    public static bool unlimitedJumps = false;
    public static bool noJumpHold = false;
    #endregion
    
	// Use this for initialization
	void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () 
	{
        // Pins local z to 0 so the player stays on one plane. It only writes when z has drifted.
        if( this.gameObject.transform.localPosition.z != 0 )
            this.gameObject.transform.localPosition = new Vector3( gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0 );
	}
    
    // Example: toad stool: bounce once, forceJump
    public virtual void ForceJump( float jumpForceMod )
    {
        
    }
    
    public virtual void ForceJump( float jumpForceMod, bool disableHold )
    {
        
    }
    
    public virtual void Bounce( float bounceForce )
    {
        
    }
    #region Movement
    /// <summary>
    /// The default moves by zero; subclasses supply the real movement.
    /// </summary>
    protected virtual void MovementSwitching()
    {
        MoveBy( Vector3.zero );
    }
    
    // very low level move task, just add (position += amount * min(1deltatime))
    protected virtual void MoveBy( Vector3 moveBy )
    {
    }
    
    public virtual void MoveByExact( Vector3 moveBy )
    {
        
    }
    #endregion
}
