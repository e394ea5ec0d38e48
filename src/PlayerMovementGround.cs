/*
 * Moves a CharacterController-driven player through the platforming states kept in
 * PlayerBase.state: ground, crouch, air, wall riding and ladder. LateUpdate reads input into
 * latched flags and short countdowns and sets wall-ride status from the trigger counters.
 * FixedUpdate then runs the current state's routine, which may change state and sets the inherited
 * shared velocity, then moves the controller and applies gravity. OnTriggerEnter and OnTriggerExit
 * count overlapping wall-jump and ladder volumes for the ladder, wall-ride and jump logic. Many
 * fields are static, so every instance shares them.
 */
using UnityEngine;

public class PlayerMovementGround : PlayerMovement {
		
		static bool jumped;
		
		/// <summary>
		/// Set by Jump on wall contact and read by JumpHeld, which adds horizontal push in this
		/// direction while the jump is held.
		/// </summary>
		protected static int wallJumped;					// -1 Wall jmp left // 1 Wall jump right

		public int maxJumps = 1;

		public static bool wallRiding;
		public float wallRideSpeed = .2f;
		public float wallDetachCounter;
		
		private int currentJumps;
		
		/// <summary>
		/// Counts of overlapping wall-jump triggers, raised on enter and lowered on exit, so a
		/// value above zero means at least one is still touched.
		/// </summary>
		public int touchingWallJumpLeft; 
		public int touchingWallJumpRight;

		/// <summary>
		/// Ladder trigger counts, kept the same way as the wall counts.
		/// </summary>
		static int touchingLadder;
		static int touchingLadderAbove;
		static int touchingLadderBottom;

		/// <summary>
		/// X position of the most recently entered Ladder trigger; the player is snapped to it when
		/// climbing starts.
		/// </summary>
		static float ladderX;

		static float fSpeedTargetX;
		static float fSpeedTargetY;
		
		/// <summary>
		/// Calls left on layer 18 after dropping through; DropThroughReset counts it down from 30.
		/// </summary>
		static int dropReset;

		static bool jumpPressed;
		protected static bool jumpHeld;
		static bool jumpReleased;
		/// <summary>
		/// Jump buffer: set to 10 on a press and reduced by 50 per second, so jumpPressed stays
		/// true for about 0.2 seconds (10 / 50) after the press.
		/// </summary>
		static float jumpPressedCounter;
		
		private bool dropThrough;
		private float dropThroughCounter;
		
		/// <summary>
		/// Decays like the jump buffer; set to 10 when jumping off a ladder, so LadderCheck cannot
		/// grab a ladder again for about 0.2 seconds.
		/// </summary>
		static float ladderDisable;

		/// <summary>
		/// Fixed steps a jump has been held; Jump sets it to 999 to make the hold boost negligible.
		/// </summary>
		protected static int jumpLengthCurrent = 0;

		public PlayerBase playerBase;

        private tk2dAnimatedSprite sprite;
		private CharacterController controller;
		protected PlayerAnimationGround animation;
		
		public float speedMax;
        public float accelGround;
        public float deccelGround;
        public float accelAir;
        public float deccelAir;

		public float speedLadder;

		public float wallJumpForceX;
		public float wallJumpForceY;
		public float jumpForce;
		public float jumpForceInitial;

		public float gravityMax;
		public float gravityAccel;
		
		float xAxis;

		void Start(){
			sprite = GetComponent<tk2dAnimatedSprite>();
			playerBase = GetComponent<PlayerBase>();
			controller = GetComponent<CharacterController>();
			animation = GetComponent<PlayerAnimationGround>();
		}

		/// <summary>
		/// Clears wall contact and starts in Air, so the ground, ladder and wall states are entered
		/// afresh after enabling.
		/// </summary>
		protected virtual void OnEnable() {
            this.touchingWallJumpLeft = 0;
            this.touchingWallJumpRight = 0;
            wallRiding = false;
			wallJumped = 0;
			PlayerBase.SetState(PlayerBase.State.Air);

		}

		/// <summary>
		/// The state routine sets velocity, Move applies it, then Gravity adds the downward step
		/// used next time; the ground, crouch, air and wall-riding routines also call Gravity, so
		/// those states get it twice per step.
		/// </summary>
		void FixedUpdate () {
			
			Movement();
			Move();
			Gravity();
		}
		
		void LateUpdate () {
			if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching) {
				return;
			}

			if (PauseGame.pauseDisable == false) {
                // Left wall contact wins over right; the state is written directly rather than
                // through SetState.
                if (touchingWallJumpLeft > 0) {
                    animation.WallRiding(true);
                    PlayerBase.state = PlayerBase.State.WallRiding;
                    wallRiding = true;
                }
                else if (touchingWallJumpRight > 0) {
                    animation.WallRiding(false);
                    PlayerBase.state = PlayerBase.State.WallRiding;
                    wallRiding = true;
                }
                else {
                    wallRiding = false;
                }

                PlayerBase.grounded = controller.isGrounded;

				// Inputs
				if (cInput.GetButton("Jump") && cInput.GetAxis("Vertical") < -.9f) {
					// Jump held with the stick pressed down past -0.9 requests a drop-through and
					// leaves jumpHeld at its previous value.
					dropThrough = true;
				}
				else if (cInput.GetButton("Jump")) {
					jumpHeld = true;
				}
				else {
					jumpHeld = false;
				}

				// A fresh press starts a 10-unit countdown for either the drop-through or the jump
				// request.
				if (cInput.GetButtonDown("Jump") && cInput.GetAxis("Vertical") < -.9f) {
					dropThrough = true;
					dropThroughCounter = 10;
				}
				else if (cInput.GetButtonDown("Jump")) {
					jumpPressed = true;
					jumpPressedCounter = 10;
				}
				else {
					// Countdowns decay only on frames without a new press; once a countdown is at
					// or below zero its request is cleared.
					if (jumpPressedCounter > 0) {
						jumpPressedCounter -= 50 * Time.deltaTime;
					}
					else {
						jumpPressed = false;
					}

					if (dropThroughCounter > 0) {
						dropThroughCounter -= 50 * Time.deltaTime;
					}
					else {
						dropThrough = false;
					}
				}

				if (ladderDisable > 0) {
					ladderDisable -= 50 * Time.deltaTime;
				}
				else {
					ladderDisable = 0;
				}
			}
		}

		public void UpdateMovement() {
			if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching) {
				return;
			}
		}


		void Movement () {
			switch (PlayerBase.state) {
				case (PlayerBase.State.Ground):
					MovementGround();
					break;
				case (PlayerBase.State.Crouch):
					MovementCrouch();
					break;
				case (PlayerBase.State.Air):
					MovementAir();
					break;
				case (PlayerBase.State.WallRiding):
					MovementWallRiding();
					break;
				case (PlayerBase.State.Ladder):
					MovementLadder();
					break;
				case (PlayerBase.State.Dead):
					MovementDead();
					break;
				case (PlayerBase.State.Switching):
					MovementSwitching();
					break;
			}
		}
		
		/// <summary>
		/// Vertical speed is zeroed after gravity so it never builds up on the ground, though the
		/// later Gravity call leaves a small downward speed for Move. State changes made by the
		/// checks do not stop the rest of this step, and jump counts are reset before JumpCheck so
		/// a ground jump is available.
		/// </summary>
		protected virtual void MovementGround () {
			Gravity();
			velocity.y = 0;
			
			CrouchCheck(false);
			LadderCheck(false);

			DropThroughCheck();
			DropThroughReset();
			
			MovementX(true);
			jumped = false;
			currentJumps = 0;
			
			JumpCheck();
		}

		/// <summary>
		/// The crouching flag makes MovementX slow down whenever neither direction key is held,
		/// even with a nonzero axis.
		/// </summary>
		void MovementCrouch  () {
			Gravity();
			velocity.y = 0;
			MovementX(true, true);
			
			CrouchCheck(true);
			DropThroughCheck();
		}

		/// <summary>
		/// No horizontal control here until WallRidingDetach has timed a quarter second.
		/// </summary>
		protected virtual void MovementWallRiding () {
			Gravity();			
			
			WallRidingDetach();
			
			JumpCheck();
			
			LadderCheck(false);
			
			DropThroughReset();
		}

		protected virtual void MovementAir () {
			Gravity();	
			
			MovementX(false);
			
			JumpCheck();
			
			LadderCheck(false);

			DropThroughReset();
		}

		/// <summary>
		/// Jump counts are reset so a jump can be made from the ladder.
		/// </summary>
		void MovementLadder () {
			MovementLadderY();
			velocity.x = 0;

			jumped = false;
			currentJumps = 0;

			JumpCheck();
			LadderCheck(true);
		}

		void MovementDead () {

		}

		/// <summary>
		/// Counts seconds of holding the key that matches the touched wall's side, left for
		/// WallJumpLeft and right for WallJumpRight; from 0.25 on, each step applies grounded
		/// horizontal movement.
		/// </summary>
		void WallRidingDetach () {
			if ((touchingWallJumpLeft > 0 && cInput.GetButton("left")) || (touchingWallJumpRight > 0 && cInput.GetButton("right"))) {
				wallDetachCounter += 1 * Time.deltaTime;
				if (wallDetachCounter >= .25f) {
					animation.PlayAnimation("jump");
					MovementX(true);
				}
			}
			else {
				wallDetachCounter = 0;
			}
		}

		/// <summary>
		/// On a ladder, climbing ends with no Ladder trigger touched or when pressing down at a
		/// LadderBottom trigger. Off one, climbing starts when a ladder is touched, ladderDisable
		/// has run out, and the stick passes -0.75 down away from the bottom or 0.75 up away from
		/// the top.
		/// </summary>
		void LadderCheck (bool onLadder) {
			if (onLadder) {
				if (touchingLadder <= 0 || (touchingLadderBottom > 0 && Input.GetAxis("Vertical") < 0)) {
					PlayerBase.SetState(PlayerBase.State.Ground);
					gameObject.layer = 9;
				}
			}
			else {
                if (touchingLadder > 0 && ladderDisable <= 0 )
                {
					if ((Input.GetAxis("Vertical") < -.75f && touchingLadderBottom == 0) || (Input.GetAxis("Vertical") > .75f && touchingLadderAbove == 0)) {
						gameObject.layer = 10;
						PlayerBase.SetState(PlayerBase.State.Ladder);
						// Snapping to ladderX and clearing velocity, jump counts and the jump
						// buffer keeps a press made just before grabbing from launching the player
						// off at once.
						transform.position = new Vector3(ladderX, transform.position.y, transform.position.z);
						velocity.x = 0;
						velocity.y = 0;
						jumped = false;
						currentJumps = 0;
						jumpLengthCurrent = 0;
						jumpPressedCounter = 0;
						jumpPressed = false;
						Debug.Log("EnterLadder");
					}
				}
			}
		}

		/// <summary>
		/// Acts only on layer 10; moves the player to layer 18 for 30 calls of DropThroughReset and
		/// puts it in Air.
		/// </summary>
		void DropThroughCheck () {
			if (gameObject.layer == 10 && dropThrough == true) {
				dropThrough = false;
				dropThroughCounter = 0;
				gameObject.layer = 18;
				dropReset = 30;
				PlayerBase.SetState(PlayerBase.State.Air);
				animation.FallCounter(99);
			}
		}

		/// <summary>
		/// Called only from the ground, wall-riding and air routines, so the countdown pauses in
		/// other states.
		/// </summary>
		void DropThroughReset () {
			if (gameObject.layer == 18) {
				dropReset--;
				if (dropReset <= 0) {
					gameObject.layer = 10;
				}
			}
		}
		
		/// <summary>
		/// Touching a wall-jump trigger clears the jump count and jumped flag, so jumping is
		/// available again.
		/// </summary>
		void OnTriggerEnter (Collider other) {
			switch (other.tag) {
				case ("WallJumpLeft"):
					jumped = false;
					this.currentJumps = 0;
					this.touchingWallJumpLeft++;
					break;
				case ("WallJumpRight"):
					this.currentJumps = 0;
					jumped = false;
					this.touchingWallJumpRight++;
					break;
				case ("Ladder"):
					touchingLadder ++;
					ladderX = other.transform.position.x;
					break;
				case ("LadderAbove"):
					touchingLadderAbove ++;
					break;
				case ("LadderBottom"):
					touchingLadderBottom ++;
					break;
			}
		}

		/// <summary>
		/// The closing check runs on every trigger exit, tagged or not, and puts the player in Air
		/// when no wall-jump trigger is still touched, unless dead or switching.
		/// </summary>
		void OnTriggerExit (Collider other) {
			switch (other.tag) {
				case ("WallJumpLeft"):
					this.touchingWallJumpLeft--;
					break;
				case ("WallJumpRight"):
					this.touchingWallJumpRight--;
					break;
				case ("Ladder"):
					touchingLadder --;
					break;
				case ("LadderAbove"):
					touchingLadderAbove --;
					break;
				case ("LadderBottom"):
					touchingLadderBottom --;
					break;
			}

			if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching) {
				return;
			}

			if (this.touchingWallJumpLeft == 0 && this.touchingWallJumpRight == 0) {
				PlayerBase.SetState(PlayerBase.State.Air);
			}
		}

		void MovementLadderY () {
			gameObject.layer = 10;
			velocity.y = Input.GetAxisRaw("Vertical") * speedLadder;
		}


		void MovementX (bool grounded) {
			MovementX(grounded, false);
		}
		
		protected virtual float CurrentMaxSpeed () {
			return speedMax * speedMod;
		}

		protected virtual float CurrentDeccelRate (bool grounded) {
			if (grounded) {
				return deccelGround;
			}
				return deccelAir;
		}

		protected virtual float CurrentAccelRate (bool grounded) {
			if (grounded) {
				return accelGround * accelMod;
			}
			else {
				return accelAir * accelMod;
			}
		}
		
		/// <summary>
		/// Target speed is the axis times the max speed. With a direction key held, speed against
		/// it is damped first, then accelRate times the target is added each fixed step until the
		/// target is passed, e.g. target 4 and accelRate 0.1 add 0.4 per step from rest. With no
		/// direction key, speed decays only when the axis is exactly 0 or crouching.
		/// </summary>
		void MovementX (bool grounded, bool crouching) {
            float deccelRate = CurrentDeccelRate(grounded);
            float accelRate = CurrentAccelRate(grounded);
            
			if (PlayerBase.frozen == false) {
				xAxis = cInput.GetAxis("Horizontal");
				fSpeedTargetX = xAxis * CurrentMaxSpeed();
			}
			else {
				xAxis = 0;
				fSpeedTargetX = 0;
			}
			
			if (cInput.GetKey("left"))
			{
				if (velocity.x > 0) {
					Decelerate(deccelRate);
				}
				
				if (velocity.x > fSpeedTargetX) {
					velocity.x += accelRate * fSpeedTargetX;
				}
				else if (velocity.x < fSpeedTargetX) {
					velocity.x = CheckMaxSlowdown(fSpeedTargetX, deccelRate, false);
				}
				else {
					velocity.x = fSpeedTargetX;
				}
			}
			else if (cInput.GetKey("right"))
			{
				if (velocity.x < 0) {
					Decelerate(deccelRate);
				}
				
				if (velocity.x < fSpeedTargetX) {
					velocity.x += accelRate * fSpeedTargetX;
				}
				else if (velocity.x > fSpeedTargetX) {
					velocity.x = CheckMaxSlowdown(fSpeedTargetX, deccelRate, true);
				}
				else {
					velocity.x = fSpeedTargetX;
				}
			}
			else if (xAxis == 0 || crouching) {
				Decelerate(deccelRate);
			}
			
			PlayerData.playerXVelocity = velocity.x;

		}
		
		void Move () {

			if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching) {
				return;
			}

			// Independent of PlayerBase.grounded: any vertical speed up to 3 counts as grounded
			// here.
			if (Mathf.Abs(velocity.y) <= 3f) {
				CharacterManager.grounded = true;
			}
			else {
				CharacterManager.grounded = false;
			}

			velocity.z = 0;
			controller.Move(velocity * Time.deltaTime * movementMod);
		}
		
		protected override void MoveBy (Vector3 moveBy) {
			controller.Move(moveBy * Time.deltaTime);
		}
		
		/// <summary>
		/// Entering and leaving share the -0.75 threshold, so at exactly -0.75 the current state is
		/// kept.
		/// </summary>
		void CrouchCheck (bool crouching) {
			if (crouching == false) {
				if (Input.GetAxis("Vertical") < -.75f) {
					PlayerBase.SetState(PlayerBase.State.Crouch);
				}
			}
			else {
				if (Input.GetAxis("Vertical") > -.75f) {
					PlayerBase.SetState(PlayerBase.State.Ground);
				}
			}
		}

		/// <summary>
		/// Fakes a buffered press and clears jump counts, so JumpCheck jumps at once with
		/// jumpForceInitial times jumpForceMod, unless jumpMod is 0 or the player is frozen.
		/// </summary>
		public override void ForceJump (float jumpForceMod, bool disableHold) {
			currentJumps = 0;
			jumped = false;
			jumpPressed = true;
			JumpCheck(jumpForceInitial * jumpForceMod, disableHold);
			base.ForceJump(jumpForceMod);
		}
		
		public override void ForceJump (float jumpForceMod) {
			ForceJump(jumpForceMod, false);
		}

		protected virtual void JumpCheck () {
			JumpCheck(jumpForceInitial);
		}

		protected void JumpCheck (float jumpForce) {
			JumpCheck(jumpForce, false);
		}

		/// <summary>
		/// A first jump needs jumped false or wall contact, plus a buffered press, so walking off a
		/// ledge still allows one jump. After a jump, holding boosts it; a new press after release
		/// spends an extra jump if JumpsLeft or unlimitedJumps allows, and extra jumps never pass
		/// disableHold.
		/// </summary>
		protected void JumpCheck (float jumpForce, bool disableHold) {

			if (jumpMod == 0 || PlayerBase.frozen) {
				return;
			}


			if (!jumped || touchingWallJumpLeft > 0 || touchingWallJumpRight > 0) {
				if (jumpPressed && PauseGame.pauseDisable == false) {
					Jump(jumpForce, disableHold);
				}
			}
			else {
				CheckJumpHold();

                if( jumpReleased && jumpPressed ) {
                    if( JumpsLeft() || unlimitedJumps ) {
                        Jump( jumpForce, false );
                    }
				}
			}
		}

		/// <summary>
		/// The ground jump counts too: with maxJumps 2 one air jump follows it, with 1 none does.
		/// </summary>
		protected virtual bool JumpsLeft() {
            return this.currentJumps < this.maxJumps;
		}
		
		/// <summary>
		/// Leaving a ladder sets ladderDisable so the next LadderCheck cannot grab it again. Wall
		/// contact sets fixed wall-jump speeds on both axes, a left wall pushing toward negative x;
		/// otherwise only vertical speed is set.
		/// </summary>
		protected virtual void Jump (float jumpForce, bool disableHold) {
			if (PlayerBase.state == PlayerBase.State.Ladder) {
				ladderDisable = 10;
			}
				if (touchingWallJumpLeft > 0) {
						velocity.x = -wallJumpForceX;
						velocity.y = wallJumpForceY;
						wallJumped = -1;
				}
				else if (touchingWallJumpRight > 0) {
						velocity.x = wallJumpForceX;
						velocity.y = wallJumpForceY;
						wallJumped = 1;
				}
				else {
					velocity.y = jumpForce * jumpMod * bounceForce;
					wallJumped = 0;
				}
			PlayerBase.SetState(PlayerBase.State.Air);
			animation.FallCounter(99);
			this.currentJumps++;
			jumped = true;
			jumpReleased = false;
			
			// At 999 the JumpHeld divisor is about 250, so the hold boost adds almost nothing.
			if (disableHold || noJumpHold == true) {
				jumpLengthCurrent = 999;
			}
			else {
				jumpLengthCurrent = 0;
			}

            playerBase.GetPlayerAudio().PlayJump();
		}
		
		/// <summary>
		/// While held and not yet released, the jump is boosted; the first step without hold clears
		/// the press and marks the release, so only a new press can start an air jump.
		/// </summary>
		protected virtual void CheckJumpHold () {
			if (jumpHeld) {
				if (jumpReleased == false) {
					JumpHeld();
				}
			}
			else {
				if (jumpReleased == false) {
					jumpPressed = false;
					jumpReleased = true;
				}
			}
		}
		
		/// <summary>
		/// Every sixth held step adds jumpForce times deltaTime divided by (count + 0.1) / 4, a
		/// shrinking boost: about 0.66 of jumpForce times deltaTime at step 6 and 0.33 at step 12.
		/// It uses the jumpForce field, not the force passed to Jump.
		/// </summary>
		protected virtual void JumpHeld () {
			jumpLengthCurrent ++;
			if (jumpLengthCurrent % 6 == 0) {
					velocity.y += (jumpForce * Time.deltaTime) / ((jumpLengthCurrent + .1f) / 4);
					if (wallJumped != 0) {
						velocity.x += ((jumpForce * jumpMod * wallJumped) * Time.deltaTime) / ((jumpLengthCurrent + .1f) / 4);
					}
			}
		}

		/// <summary>
		/// Each call adds half of gravityAccel per second downward until speed reaches -gravityMax
		/// times gravityMod, then clamps there. While wall riding, vertical speed is then scaled by
		/// wallRideSpeed, keeping a fifth per call at 0.2.
		/// </summary>
		void Gravity () {
			if (PlayerBase.state == PlayerBase.State.Dead || PlayerBase.state == PlayerBase.State.Switching) {
				return;
			}

			if (velocity.y > -gravityMax * gravityMod) {
				velocity.y -= gravityAccel * gravityMod * .5f * Time.deltaTime;
			}
			else {
				velocity.y = -gravityMax * gravityMod;
			}
			
			if (wallRiding) {
				velocity.y *= wallRideSpeed;
			}
		}
		
		void Decelerate (float decelRate) {
			velocity.x = NextDecelSpeed(decelRate);
		}
		
		/// <summary>
		/// A deccelMod other than 1 replaces the rate rather than scaling it. Speeds under 0.1 snap
		/// to zero: 0.5 at rate 0.15 gives 0.075, so 0.
		/// </summary>
		float NextDecelSpeed (float decelRate) {
			if (deccelMod != 1) {
				decelRate = deccelMod;
			}
			float newSpeed = velocity.x * decelRate;
			if (Mathf.Abs(newSpeed) < .1f) {
				newSpeed = 0;
			}
			return newSpeed;
		}
		
		/// <summary>
		/// Damps speed but never past the target: moving left with target -4 and rate 0.9, -6
		/// becomes -5.4, while -4.2 would give -3.78, so -4 is returned.
		/// </summary>
		float CheckMaxSlowdown (float targetXSpeed, float decelRate, bool goingRight) {
			float newSpeed = NextDecelSpeed(decelRate);
			if (goingRight) {
				if (newSpeed > targetXSpeed) {
					return newSpeed;
				}
				else {
					return targetXSpeed;
				}
			}
			else {
				if (newSpeed < targetXSpeed) {
					return newSpeed;
				}
				else {
					return targetXSpeed;
				}
			}
		}
		
		public float GetSpeedCurX () {
			return velocity.x;
		}
		
		public Vector3 GetVelocity () {
			return velocity;
		}
		
		public void SetVelocity (Vector3 setVelocity) {
			velocity = setVelocity;
		}

}
