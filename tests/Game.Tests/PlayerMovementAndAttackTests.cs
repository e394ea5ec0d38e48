/*
 * Drives the player's ground, run, hover and ship movement and its attacks through simulated input
 * and fixed 0.02 s physics steps. It then asserts velocities, states, animation clips, pooled
 * bullets and audio. The constructor resets the static movement, pause and alert state that
 * outlives each test, and registers blank prefabs in the Bullet and Effect pools. Player then
 * builds a grounded character whose fields are set before it wakes. Step, Tap and Jump advance the
 * frames, and Step fails a test as soon as the engine has logged an error. Many expected values
 * are products of the movement fields set in Player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerMovementAndAttackTests : Scene
{
	CharacterController body;
	PlayerAnimationGround anim;
	PlayerAttack attack;
	UISlider slider;

	public PlayerMovementAndAttackTests()
	{
		// These are statics, so each test restores them by hand; otherwise a state, freeze or
		// modifier left by one test would carry into the next.
		PlayerBase.state = PlayerBase.State.Air;
		PlayerBase.frozen = PlayerBase.grounded = false;
		PlayerAnimationGround.fallCounter = 0f;
		PlayerMovement.velocity = Vector3.zero;
		PlayerMovement.jumpMod = PlayerMovement.speedMod = PlayerMovement.accelMod = PlayerMovement.deccelMod = PlayerMovement.bounceForce = 1f;
		PauseGame.pauseDisable = false;
		AlertManager.giantAlertBox = null;
		Build<InputSetup>("_Input");
		foreach (string pool in new[] { "Bullet", "Effect" }) Build<SpawnPool>(pool);
		// Each entry is "pool/prefab": the part before the slash picks a pool built just above,
		// and the part after names a blank transform registered as that prefab.
		foreach (string p in new[] { "Bullet/shot", "Bullet/shot2", "Bullet/shot3", "Effect/flash", "Effect/stepGrass", "Effect/explosion" })
			PoolManager.Pools[p.Split('/')[0]].prefabs[p.Split('/')[1]] = new GameObject(p.Split('/')[1]).transform;
		slider = Build<UISlider>("EnergySlider");
		Build<UILabel>("Label_GiantAlert");
		Build<PanelFade>("Panel_GiantAlert", f => f.panel = f.gameObject.AddComponent<UIPanel>());
	}

	/// <summary>
	/// Makes a named transform at local position (x, y, 0); with a null parent it stays at the
	/// scene root, which Trigger relies on.
	/// </summary>
	static Transform Child(Component parent, string name, float x, float y = 0f)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent == null ? null : parent.transform;
		t.localPosition = new Vector3(x, y, 0f);
		return t;
	}

	/// <summary>A grounded character; setUp runs before it wakes, after attack is added.</summary>
	T Player<T>(Action<T> setUp = null, Type attackType = null) where T : PlayerMovementGround
	{
		T move = null;
		body = Build<CharacterController>("chester", c =>
		{
			GameObject go = c.gameObject;
			go.tag = "Player";
			go.layer = 10;
			Child(c, "stepPoint", 0f);
			go.AddComponent<PlayerBase>();
			anim = go.AddComponent<PlayerAnimationGround>();
			anim.sprite = go.AddComponent<tk2dAnimatedSprite>();
			anim.sprite.defaultClip = "idle";
			anim.sprite.playAutomatically = true;
			move = go.AddComponent<T>();
			move.speedMax = 5f; move.accelGround = 0.2f; move.deccelGround = 0.5f; move.accelAir = 0.1f; move.deccelAir = 0.9f;
			move.jumpForceInitial = 10f; move.jumpForce = 20f; move.gravityAccel = 40f; move.gravityMax = 15f;
			move.wallJumpForceX = 6f; move.wallJumpForceY = 9f; move.speedLadder = 3f;
			// attackType lets a test swap in a PlayerAttack subclass; the cast keeps the shared
			// attack field typed as the base class, and setUp casts it back.
			attack = (PlayerAttack)go.AddComponent(attackType ?? typeof(PlayerAttack));
			attack.playerAnimation = anim;
			// Each side uses one child for both bullet and effect, one unit to that side, so spawn
			// positions come out at the body position plus or minus Vector3.right.
			attack.bulletPointRight = attack.bulletEffectPointRight = Child(c, "BulletRight", 1f);
			attack.bulletPointLeft = attack.bulletEffectPointLeft = Child(c, "BulletLeft", -1f);
			PlayerEffects effects = go.AddComponent<PlayerEffects>();
			effects.stepEffect = "step";
			effects.platformType = "Grass";
			effects.steps = new[] { 1, 3 };
			effects.audioJump = "chesterJump";
			// setUp runs while the object is still inactive, so its values are in place before the
			// components wake.
			if (setUp != null) setUp(move);
		});
		body.isGrounded = true;
		// Long enough for a jump buffered by an earlier test (a static) to run out.
		Step(12);
		return move;
	}

	/// <summary>Physics steps of 0.02 s, as movement runs in FixedUpdate; an error the engine logged fails the test.</summary>
	static void Step(int count)
	{
		Frames(count, 0.02f);
		Assert.True(Debug.errors.Count == 0, string.Join("\n", Debug.errors));
	}

	/// <summary>
	/// Shorthand for the static velocity that the assertions read.
	/// </summary>
	static Vector3 V { get { return PlayerMovement.velocity; } }

	bool Plays(string clip) { return anim.sprite.IsPlaying(clip); }

	static void Tap(KeyCode key, int steps = 1)
	{
		Input.Press(key);
		Step(steps);
		Input.Release(key);
	}

	/// <summary>
	/// A press steps twice and a release once; both clear isGrounded, which only the test sets, so
	/// the body stays airborne afterwards.
	/// </summary>
	void Jump(bool press = true)
	{
		if (press) Input.Press(KeyCode.Space); else Input.Release(KeyCode.Space);
		body.isGrounded = false;
		Step(press ? 2 : 1);
	}

	/// <summary>
	/// Only active children of the Bullet pool with this name count, so despawned bullets drop out
	/// of the result.
	/// </summary>
	static Transform[] Bullets(string name)
	{
		return PoolManager.Pools["Bullet"].transform.Cast<Transform>().Where(t => t.name == name && t.gameObject.activeSelf).ToArray();
	}

	/// <summary>
	/// An unparented box collider whose name and tag are both the given tag, placed at x.
	/// </summary>
	static Collider Trigger(string tag, float x = 0f)
	{
		Collider c = Child(null, tag, x).gameObject.AddComponent<BoxCollider>();
		c.tag = tag;
		return c;
	}

	[Fact]
	public void RunsWithAccelerationDeceleratesAndShakesOffAFreeze()
	{
		Player<PlayerMovementGround>();
		Input.Press(KeyCode.RightArrow);
		Step(1);
		// After one step the speed is 1, which equals speedMax 5 times accelGround 0.2; nine more
		// steps hold it at the cap of 5.
		Assert.Equal(1f, V.x, 3);
		Step(9);
		Assert.Equal(5f, V.x, 3);
		Assert.True(Plays("run"));
		// Running spawns the stepGrass effect registered in the constructor into the Effect pool.
		Assert.NotNull(PoolManager.Pools["Effect"].transform.FindChild("stepGrass"));
		Input.Release(KeyCode.RightArrow);
		Step(1);
		// One released step leaves 2.5, half of 5, in line with deccelGround 0.5.
		Assert.Equal(2.5f, V.x, 3);
		Input.Press(KeyCode.RightArrow);
		// The player is frozen for a second while right is still held: ten steps (0.2 s) later the
		// speed is 0 and the frozen clip plays.
		PlayerBase.Freeze(1f);
		Step(10);
		Assert.Equal(0f, V.x);
		Assert.True(Plays("frozen"));
		// Two attack taps of two steps each, 0.08 s in all, end the one-second freeze early and
		// the run resumes.
		Tap(KeyCode.X, 2);
		Tap(KeyCode.X, 2);
		Assert.False(PlayerBase.frozen);
		Assert.True(Plays("run"));
	}

	[Fact]
	public void JumpsHigherWhileHeldAndAgainWhileMaxJumpsAllows()
	{
		Player<PlayerMovementGround>(m => m.maxJumps = 2);
		Jump();
		// The jump force, less one step of gravity.
		Assert.Equal(9.6f, V.y, 3);
		Assert.True(AudioController.IsPlaying("chesterJump"));
		Step(6);
		Assert.True(Plays("jump"));
		// Gravity twice a step, and at the sixth held step jumpForce * dt / (6.1 / 4).
		Assert.Equal(9.6f - 4.8f + 0.4f / 1.525f, V.y, 3);
		Jump(false);
		Jump();
		// With maxJumps 2, a second press in the air relaunches at the full 9.6.
		Assert.Equal(9.6f, V.y, 3);
		Jump(false);
		Jump();
		// The third press finds no jump left, so the speed only falls: the release step and the
		// two press steps each take 0.8 (gravityAccel 40 × 0.02), giving 9.6 − 2.4.
		Assert.Equal(9.6f - 2.4f, V.y, 3);
		// A landing from a fall leaves the next fall its short wait for the jump pose.
		Jump(false);
		Step(12);
		for (int i = 0; i < 2; i++) { body.isGrounded = true; Step(2); body.isGrounded = false; Step(20); }
		Assert.True(Plays("jump"));
	}

	[Fact]
	public void RidesAWallAndJumpsOffIt()
	{
		Player<PlayerMovementGround>();
		body.isGrounded = false;
		Step(8);
		// The trigger arrives by message, as a real overlap would send it, with a collider tagged
		// WallJumpLeft.
		body.SendMessage("OnTriggerEnter", Trigger("WallJumpLeft"));
		Step(2);
		Assert.Equal(PlayerBase.State.WallRiding, PlayerBase.state);
		// Riding a left wall shows the wall clip flipped.
		Assert.True(Plays("wall") && anim.IsFlipped());
		Input.Press(KeyCode.Space);
		Step(1);
		Vector3 from = body.transform.position;
		Step(1);
		// The jump off a left wall pushes at −wallJumpForceX, that is −6, and the next step moves
		// the body by exactly one step of (−6, 9), the two wall jump forces.
		Assert.Equal(-6f, V.x, 3);
		Assert.Equal(new Vector3(-6f, 9f, 0f) * 0.02f, body.transform.position - from);
	}

	[Fact]
	public void ClimbsALadderCrouchesAndDropsThrough()
	{
		Player<PlayerMovementGround>();
		Collider ladder = Trigger("Ladder", 2f);
		// The ladder sits at x 2; holding up while airborne inside it grabs the ladder and snaps
		// the body to the ladder's x.
		body.SendMessage("OnTriggerEnter", ladder);
		Input.Press(KeyCode.UpArrow);
		Input.SetAxis("Vertical", 1f);
		body.isGrounded = false;
		Step(2);
		Assert.Equal(PlayerBase.State.Ladder, PlayerBase.state);
		Assert.Equal(2f, body.transform.position.x);
		Assert.True(Plays("climb"));
		// Leaving the ladder with the vertical axis at −1 and ground under the body leads into a
		// crouch.
		body.SendMessage("OnTriggerExit", ladder);
		Input.Release(KeyCode.UpArrow);
		Input.SetAxis("Vertical", -1f);
		body.isGrounded = true;
		Step(1);
		// A move with no fall does not touch the ground, as Unity's controller reports.
		body.isGrounded = false;
		Step(2);
		Assert.Equal(PlayerBase.State.Crouch, PlayerBase.state);
		Assert.True(Plays("crouch"));
		// Holding down alone keeps the crouch; only the jump that follows drops through.
		Input.Press(KeyCode.DownArrow);
		Step(2);
		Assert.Equal(PlayerBase.State.Crouch, PlayerBase.state);
		// Jumping from the crouch with down held moves the body to layer 18 and back into the air;
		// 30 steps (0.6 s) later it returns to layer 10, the layer set in Player.
		Jump();
		Assert.Equal(18, body.gameObject.layer);
		Assert.Equal(PlayerBase.State.Air, PlayerBase.state);
		Step(30);
		Assert.Equal(10, body.gameObject.layer);
		// A ladder left while dead is no longer there to grab.
		body.SendMessage("OnTriggerEnter", ladder);
		PlayerBase.state = PlayerBase.State.Dead;
		body.SendMessage("OnTriggerExit", ladder);
		Assert.Equal(PlayerBase.State.Dead, PlayerBase.state);
		PlayerBase.state = PlayerBase.State.Air;
		Input.SetAxis("Vertical", 1f);
		Step(2);
		Assert.Equal(PlayerBase.State.Air, PlayerBase.state);
	}

	[Fact]
	public void RunningWithAttackHeldRaisesTheSpeedCapAndTheJump()
	{
		Player<PlayerMovementGroundRun>();
		Input.Press(KeyCode.X);
		Input.Press(KeyCode.RightArrow);
		Step(1);
		// 1 - runningAccelPenalty of the run cap a step.
		Assert.Equal(0.7f, V.x, 3);
		Step(10);
		// Ten more steps reach the run cap of 7, above speedMax 5, because attack is held.
		Assert.Equal(7f, V.x, 3);
		Jump();
		// At the run cap the jump gets runJumpBonus.
		Assert.Equal(15f - 0.4f, V.y, 3);
	}

	[Fact]
	public void HoverSpendsEnergyWhileJumpIsHeldAndRefillsOnTheGround()
	{
		PlayerMovementHover hover = Player<PlayerMovementHover>(h => h.energySlider = slider);
		Jump();
		Step(30);
		// After 30 held steps the counter reads 30 and the slider half, so full energy spans 60
		// steps; 40 more steps leave the counter at 60, its limit.
		Assert.Equal(30, hover.hoverLengthCurrent);
		Assert.Equal(0.5f, slider.sliderValue);
		Step(40);
		Assert.Equal(60, hover.hoverLengthCurrent);
		Jump(false);
		// Landing with jump released refills the slider within 17 steps.
		body.isGrounded = true;
		Step(17);
		Assert.Equal(1f, slider.sliderValue);
	}

	[Fact]
	public void ShipMovesWithTheAxesAndTurnsWithATween()
	{
		// The ship is built from its own components rather than through Player, so no grounded
		// character exists in this case.
		PlayerAnimationShip ship = Build<PlayerAnimationShip>("ship", a =>
		{
			a.gameObject.AddComponent<Rigidbody>();
			a.gameObject.AddComponent<PlayerMovementShip>().speed = 5f;
			a.gameObject.AddComponent<tk2dSprite>();
			a.cameraTracker = a.gameObject.AddComponent<CameraTracker>();
		});
		Input.Press(KeyCode.RightArrow);
		Input.Press(KeyCode.UpArrow);
		Step(10);
		// At speed 5 for ten 0.02 s steps, the ship travels 1 unit on each held axis.
		Assert.Equal(new Vector3(1f, 1f, 0f), ship.transform.position);
		// A Space tap starts the turn and plays shipShiftRL; 25 steps (0.5 s) later the ship faces
		// 180 degrees about y.
		Tap(KeyCode.Space);
		Assert.True(AudioController.IsPlaying("shipShiftRL"));
		Step(25);
		Assert.Equal(180f, ship.transform.localEulerAngles.y, 3);
		// The second turn, back to 0, is made with no camera tracker attached.
		ship.cameraTracker = null;
		Tap(KeyCode.Space);
		Step(25);
		Assert.Equal(0f, ship.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void PlatformsModifyJumpSpeedAndAccelWhileThePlayerIsOn()
	{
		Player<PlayerMovementGround>();
		PlatformBase[] platforms = { Build<PlatformJumpMod>("Jump"), Build<PlatformSpeedMod>("Speed", p => p.speedMod = 2f), Build<PlatformAccelMod>("Ice") };
		// Each platform receives OnTriggerEnter with the player's controller, as a real overlap
		// would send it.
		foreach (PlatformBase p in platforms) p.SendMessage("OnTriggerEnter", body);
		Step(1);
		Tap(KeyCode.RightArrow, 5);
		// accelGround * accelMod of the doubled cap, a step.
		Assert.Equal(5 * 0.2f * 0.05f * 10f, V.x, 3);
		Step(1);
		// deccelMod stands in for the deceleration.
		Assert.Equal(0.5f * 0.96f, V.x, 3);
		Jump();
		// The jump leaves 19.6 where a plain jump leaves 9.6, raised by the jump platform.
		Assert.Equal(20f - 0.4f, V.y, 3);
		foreach (PlatformBase p in platforms) p.SendMessage("OnTriggerExit", body);
		// Exiting every platform puts all four static modifiers back to 1.
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, new[] { PlayerMovement.jumpMod, PlayerMovement.speedMod, PlayerMovement.accelMod, PlayerMovement.deccelMod });
	}

	[Fact]
	public void ForceJumpAndJumpAttackBounceThePlayerAndSetRotationTurnsIt()
	{
		Player<PlayerMovementGround>();
		// Registers the player as character 1 and makes it current before the bounce objects run.
		CharacterManager.chesters = new Dictionary<int, PlayerSwitch> { { 1, body.gameObject.AddComponent<PlayerSwitch>() } };
		CharacterManager.currentCharacterId = 1;
		body.isGrounded = false;
		Step(8);
		Build<ForceJump>("Mushroom").SendMessage("OnTriggerEnter", body);
		// The mushroom sets the vertical speed to 20 at once, before any step.
		Assert.Equal(20f, V.y);
		Step(1);
		Life enemy = Build<Life>("Enemy", l => { l.tag = "Enemy"; l.lifeCurrent = 2; l.gameObject.AddComponent<BoxCollider>(); });
		// The feet hitbox is a child of the player; hitting an enemy with 2 life takes it to 0 and
		// bounces the player up at 10, while destroyOnHit false keeps the hitbox.
		Build<JumpAttack>("Feet", j => { j.damageTag = "Enemy"; j.destroyOnHit = false; }, body.transform).SendMessage("OnTriggerEnter", enemy.collider);
		Assert.Equal(0, enemy.lifeCurrent);
		Assert.Equal(10f, V.y);
		SetRotation turn = Build<SetRotation>("Turn", r => r.transform.rotation = Quaternion.Euler(0f, 0f, 30f));
		// Called directly; the player takes the trigger's 30-degree z rotation.
		turn.OnTriggerEnter(body);
		Assert.Equal(turn.transform.rotation, body.transform.rotation);
	}

	[Fact]
	public void AttackFiresFromTheFacingSideWithItsEffectThenCoolsDown()
	{
		// The setUp lambda ignores its movement argument and configures the shared attack field
		// instead.
		Player<PlayerMovementGround>(m => { attack.bulletName = "shot"; attack.effectName = "flash"; attack.attackDelay = 0.5f; });
		Tap(KeyCode.X);
		// Facing right by default, both the bullet and the flash appear one unit right of the
		// body, at BulletRight.
		Assert.Equal(body.transform.position + Vector3.right, Bullets("shot")[0].position);
		Assert.Equal(body.transform.position + Vector3.right, PoolManager.Pools["Effect"].transform.FindChild("flash").position);
		Step(1);
		Assert.True(Plays("idleAttack"));
		// A second tap 0.04 s after the first falls inside attackDelay 0.5, so no new bullet
		// appears.
		Tap(KeyCode.X);
		Assert.Single(Bullets("shot"));
		// After turning left, 25 steps (0.5 s) end the cooldown, so the next shot leaves from
		// BulletLeft.
		Tap(KeyCode.LeftArrow);
		Step(25);
		Tap(KeyCode.X);
		Assert.Equal(body.transform.position + Vector3.left, Bullets("shot")[1].position);
	}

	[Fact]
	public void ChargeReleasedAtEachThresholdFiresItsBullet()
	{
		string[] names = { "shot", "shot2", "shot3" };
		Player<PlayerMovementGround>(m =>
		{
			PlayerAttackCharge charge = (PlayerAttackCharge)attack;
			charge.chargeBulletNames = names;
			// The times are thresholds in seconds; releasing after a threshold is reached fires
			// the bullet at the same index.
			charge.chargeBulletTimes = new[] { 0f, 0.5f, 1f };
			charge.chargeBulletSounds = new[] { "charge", "charge2", "charge3" };
		}, typeof(PlayerAttackCharge));
		// The total held steps per round are 5, 30 and 55, that is 0.1, 0.6 and 1.1 s, each past
		// one more threshold than the round before.
		int[] held = { 5, 30, 55 };
		for (int i = 0; i < 3; i++)
		{
			Input.Press(KeyCode.X);
			Step(2);
			Assert.True(AudioController.IsPlaying("charge"));
			// Tap presses X again while it is already down and releases it after held − 2 more
			// steps, so the hold totals held[i] steps.
			Tap(KeyCode.X, held[i] - 2);
			Step(1);
			// The charge sound stops at release, and the pool gains exactly one bullet each round.
			Assert.False(AudioController.IsPlaying("charge"));
			Assert.Single(Bullets(names[i]));
			Assert.Equal(i + 1, PoolManager.Pools["Bullet"].transform.childCount);
		}
	}

	[Fact]
	public void AutoAttackFiresOnlyWhileItsObjectIsActive()
	{
		// The attack component starts disabled; the AutoAttack item, whose enableOn names the
		// player object, drives the firing.
		Player<PlayerMovementGround>(m => { attack.enabled = false; attack.bulletName = "shot"; attack.attackDelay = 0.5f; }, typeof(PlayerAttackAuto));
		AutoAttack auto = Build<AutoAttack>("AutoItem", a => a.enableOn = "chester");
		// With attackDelay 0.5, 40 steps (0.8 s) give one bullet and 26 more (1.32 s in all) give
		// a second.
		Step(40);
		Assert.Single(Bullets("shot"));
		Step(26);
		Assert.Equal(2, Bullets("shot").Length);
		// Deactivating the item stops further shots, while the two bullets already out stay
		// active.
		auto.gameObject.SetActive(false);
		Step(50);
		Assert.Equal(2, Bullets("shot").Length);
	}

	/// <summary>
	/// Builds the player with the given special attack type, wires the energy slider and alert text
	/// before setUp, then taps attack once to fire.
	/// </summary>
	void Special(Type type, Action<PlayerAttackSpecial> setUp)
	{
		Player<PlayerMovementGround>(m =>
		{
			PlayerAttackSpecial special = (PlayerAttackSpecial)attack;
			special.energySlider = slider;
			special.alertText = "SPECIAL";
			setUp(special);
		}, type);
		Tap(KeyCode.X);
	}

	[Theory]
	[InlineData(typeof(PlayerAttackSpecial))]
	[InlineData(typeof(PlayerAttackSpecialShip))]
	public void SpecialAttackSpendsEnergyAndBlocksWhenShort(Type type)
	{
		Special(type, s => { s.bulletName = "shot"; s.attackDelay = 3f; });
		Assert.Single(Bullets("shot"));
		// The shot drains the slider to 0 and puts the alert text on the giant alert label.
		Assert.Equal(0f, slider.sliderValue);
		Assert.Equal("SPECIAL", GameObject.Find("Label_GiantAlert").GetComponent<UILabel>().text);
		Step(1);
		// With no energy the press is blocked: no bullet, the block sound, and an iTween added to
		// the slider.
		Tap(KeyCode.X);
		Assert.Single(Bullets("shot"));
		Assert.True(AudioController.IsPlaying("block"));
		Assert.NotNull(slider.GetComponent<iTween>());
		// rechargeRate 5 a second refills the 10 energy in two seconds.
		Step(100);
		Assert.Equal(1f, slider.sliderValue, 2);
		// Pressed while the cooldown runs, it spends nothing.
		Tap(KeyCode.X);
		Assert.Equal(1f, slider.sliderValue, 2);
		// About 154 steps (3.08 s) have now passed since the first shot, past attackDelay 3, so
		// this press fires.
		Step(50);
		Tap(KeyCode.X);
		Assert.Equal(2, Bullets("shot").Length);
	}

	[Fact]
	public void RobitIsSummonedWith50LifeAndKeepsBesideThePlayer()
	{
		// The robit starts inactive and is brought in by the special attack.
		LifeFollower robit = Build<LifeFollower>("Robit", l =>
		{
			l.gameObject.AddComponent<tk2dSprite>();
			l.gameObject.AddComponent<RobitMovement>().followSpeed = 10f;
		});
		robit.gameObject.SetActive(false);
		Special(typeof(PlayerAttackSpecialRobit), s =>
		{
			((PlayerAttackSpecialRobit)s).robitBuddy = robit.gameObject;
			// The target points are children of the attack's object, one unit up and one unit to
			// either side.
			Child(s, "RobitTargetLeft", -1f, 1f);
			Child(s, "RobitTargetRight", 1f, 1f);
			robit.GetComponent<RobitMovement>().playerAnimation = anim;
		});
		Assert.Equal(50, robit.lifeCurrent);
		Assert.True(AudioController.IsPlaying("chester_bitSummon"));
		Step(60);
		// At followSpeed 10, 60 steps (1.2 s) bring the robit onto the right target; after turning
		// left it reaches the left one with its sprite flipped.
		Assert.Equal(GameObject.Find("RobitTargetRight").transform.position, robit.transform.position);
		Tap(KeyCode.LeftArrow);
		Step(60);
		Assert.Equal(GameObject.Find("RobitTargetLeft").transform.position, robit.transform.position);
		Assert.True(robit.GetComponent<tk2dSprite>().flippedX);
	}
}
