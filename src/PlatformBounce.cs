using UnityEngine;

public class PlatformBounce : PlatformMoveBase 
{
    // a platform that will squish and bounce at its peak, when the player gets off it,
    // if the player leaves the collider while the platform is squished,
    // platform will act like a regular piston

    public string bounceSound;

    public float bounceForceBonus = 1;
    public float bounceForceNonJump = 5;

    public float requiredVelocity = 15;

    private Vector3 startPos;

    public float squishSpeed = 7;
    public float percentageOfMax;
    public float squishDistanceMax = 2;		// distance the squish bounce first moves
    public float squishDistanceLower = 0.75f;	// percentage the squish will diminish down to
    private float squishDistanceCurrent;		// current squish distance

    public enum SquishState { SquishDown, SquishUp, SquishRest};

    private bool startSquish;

    public SquishState squishState;

    private float lowestHeight;
    private float startHeight;
    private float maxHeightDifference;

    protected override void Start()
    {
        startPos = transform.position;
        startHeight = transform.position.y;
        lowestHeight = transform.position.y - squishDistanceMax * .9f;   // 0.9 is the amount the first part of the whole, the second part being the gap below

        maxHeightDifference = startHeight - lowestHeight;
        
        base.Start();
    }
    
    protected override void ResetLevel()
    {
        base.ResetLevel();
    }

    protected override void FixedUpdate()
    {
        // Until a switch turns it on, the platform neither checks for the player nor squishes.
        if (!platformIsOn)
        {
            return;
        }

        CheckIfPlayerOn();

        UpdateSquish();
    }

    protected override void SetPlayerOn()
    {
        // Downward velocity is negative, so negating it gives the landing speed, kept at 4 or more
        // so soft landings still squish.
        squishSpeed = -PlayerMovement.velocity.y;

        if (squishSpeed <= 4)
        {
            squishSpeed = 4;
        }

        // Example: landing at 9 with requiredVelocity 15 gives 0.6, a squish of 1.2 out of the max
        // 2. Speeds of 15 or more cap at 1.
        percentageOfMax = squishSpeed / requiredVelocity;

        if (percentageOfMax >= 1)
        {
            percentageOfMax = 1f;
        }

        squishDistanceCurrent = squishDistanceMax * percentageOfMax;

        base.SetPlayerOn();
    }

    protected void UpdateRest()
    {
        if (startSquish) startSquish = false;
    }

    protected void UpdateSquish()
    {
        switch (squishState)
        {
            case SquishState.SquishDown:
                SquishDown();
                break;
            case SquishState.SquishUp:
                SquishUp();
                break;
            case SquishState.SquishRest:
                // Only a player on a resting platform starts a squish. One already running
                // finishes even after the player leaves.
                if (playerIsOn)
                {
                    BeginSquish();
                }
                break;
        }

        if (playerIsOn)
        {
            CalculateBounceForce();
        }
    }

    protected void CalculateBounceForce()
    {
        switch (squishState)
        {
            case SquishState.SquishDown:
            case SquishState.SquishUp:

                // While the platform oscillates, jumps scale with landing strength. At rest, 1
                // leaves them normal.
                PlayerMovement.bounceForce = bounceForceBonus * percentageOfMax;

                break;

            default:

                PlayerMovement.bounceForce = 1;

                break;
        }
    }

    private void BeginSquish()
    {
        squishState = SquishState.SquishDown;
        startSquish = true;
    }

    private void SquishDown()
    {
        MoveTowards(startPos + new Vector3(0, -squishDistanceCurrent, 0), squishSpeed);

        if (transform.position == startPos + new Vector3(0, -squishDistanceCurrent, 0))
        {
            // Each target reached shrinks the swing by squishDistanceLower, e.g. 2, 1.5, 1.125,
            // and it rests once at or below 0.1.
            squishDistanceCurrent *= squishDistanceLower;

            if (squishDistanceCurrent <= 0.1f)  // the point it should stop squishing at
            {
                squishState = SquishState.SquishRest;
            }
            else
            {
                squishState = SquishState.SquishUp;
            }
        }
    }

    private void SquishUp()
    {
        MoveTowards(startPos + new Vector3(0, squishDistanceCurrent, 0), squishSpeed);

        if (transform.position == startPos + new Vector3(0, squishDistanceCurrent, 0))
        {
            squishDistanceCurrent *= squishDistanceLower;

            if (squishDistanceCurrent <= 0.1f)	// the point it should stop squishing at
            {
                squishState = SquishState.SquishRest;
            }
            else
            {
                // The player is thrown only at an upward peak with swing still left. Coming to
                // rest on the way up throws nothing.
                BouncePlayer();

                squishState = SquishState.SquishDown;
            }
        }
    }

    protected void BouncePlayer()
    {
        // result the player on release of a platform happens to be in motion, so hitting any platform
        // will move the player up

        if (playerIsOn)
        {
            PlayerMovement.bounceForce = bounceForceNonJump;

            // The throw scales with how hard the player landed, e.g. 5 * 0.6 = 3.
            CharacterManager.ActiveCharacter().GetComponent<PlayerMovement>().ForceJump(bounceForceNonJump * percentageOfMax);

            ExitPlatform();
        }
    }

    protected override void ExitPlatform()
    {
        PlayerMovement.bounceForce = 1;

        base.ExitPlatform();
    }
}
