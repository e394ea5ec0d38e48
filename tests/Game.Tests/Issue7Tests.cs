using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Movement runs in FixedUpdate, so frames are one physics step (0.02 s) long.</summary>
public class Issue7Tests : Scene
{
	CharacterController body;
	PlayerAnimationGround anim;
	PlayerAttack attack;
	UISlider slider;

	public Issue7Tests()
	{
		PlayerBase.state = PlayerBase.State.Air;
		PlayerBase.frozen = PlayerBase.grounded = false;
		PlayerBase.facingRight = true;
		PlayerAnimationGround.fallCounter = 0f;
		PlayerMovement.velocity = Vector3.zero;
		PlayerMovement.jumpMod = PlayerMovement.speedMod = PlayerMovement.accelMod = PlayerMovement.deccelMod = 1f;
		PauseGame.pauseDisable = false;
		AlertManager.giantAlertBox = null;
		Build<InputSetup>("_Input");
		Build<SpawnPool>("Bullet");
		Build<SpawnPool>("Effect");
		foreach (string p in new[] { "Bullet/shot", "Bullet/shot2", "Bullet/shot3", "Effect/flash", "Effect/stepGrass", "Effect/explosion" })
			PoolManager.Pools[p.Split('/')[0]].prefabs[p.Split('/')[1]] = new GameObject(p.Split('/')[1]).transform;
		slider = Build<UISlider>("EnergySlider");
		Build<UILabel>("Label_GiantAlert");
		Build<PanelFade>("Panel_GiantAlert", f => f.panel = f.gameObject.AddComponent<UIPanel>());
	}

	/// <summary>A grounded character as the scene holds it; setUp runs before it wakes, with attack already added.</summary>
	T Player<T>(Action<T> setUp = null, Type attackType = null) where T : PlayerMovementGround
	{
		T move = null;
		body = Build<CharacterController>("chester", c =>
		{
			GameObject go = c.gameObject;
			go.tag = "Player";
			go.layer = 10;
			tk2dAnimatedSprite sprite = go.AddComponent<tk2dAnimatedSprite>();
			sprite.defaultClip = "idle";
			sprite.playAutomatically = true;
			foreach (string point in new[] { "stepPoint", "BulletRight", "BulletLeft" }) new GameObject(point).transform.parent = go.transform;
			go.transform.FindChild("BulletRight").localPosition = Vector3.right;
			go.transform.FindChild("BulletLeft").localPosition = Vector3.left;
			go.AddComponent<PlayerBase>();
			anim = go.AddComponent<PlayerAnimationGround>();
			anim.sprite = sprite;
			move = go.AddComponent<T>();
			move.speedMax = 5f; move.accelGround = 0.2f; move.deccelGround = 0.5f; move.accelAir = 0.1f; move.deccelAir = 0.9f;
			move.jumpForceInitial = 10f; move.jumpForce = 20f; move.gravityAccel = 40f; move.gravityMax = 15f;
			move.wallJumpForceX = 6f; move.wallJumpForceY = 9f; move.speedLadder = 3f;
			attack = (PlayerAttack)go.AddComponent(attackType ?? typeof(PlayerAttack));
			attack.playerAnimation = anim;
			attack.bulletPointRight = attack.bulletEffectPointRight = go.transform.FindChild("BulletRight");
			attack.bulletPointLeft = attack.bulletEffectPointLeft = go.transform.FindChild("BulletLeft");
			PlayerEffects effects = go.AddComponent<PlayerEffects>();
			effects.stepEffect = "step";
			effects.platformType = "Grass";
			effects.steps = new[] { 1, 3 };
			effects.audioJump = "chesterJump";
			if (setUp != null) setUp(move);
		});
		body.isGrounded = true;
		// Long enough for a jump an earlier test buffered (a static) to run out.
		Step(12);
		return move;
	}

	static void Step(int count) { Frames(count, 0.02f); }

	static List<Transform> Bullets(string name)
	{
		List<Transform> found = new List<Transform>();
		foreach (Transform t in PoolManager.Pools["Bullet"].transform) if (t.name == name && t.gameObject.activeSelf) found.Add(t);
		return found;
	}

	static Collider Trigger(string tag, float x = 0f)
	{
		BoxCollider c = new GameObject(tag).AddComponent<BoxCollider>();
		c.tag = tag;
		c.transform.position = new Vector3(x, 0f, 0f);
		return c;
	}

	void Jump(bool press = true)
	{
		if (press) Input.Press(KeyCode.Space); else Input.Release(KeyCode.Space);
		body.isGrounded = false;
		Step(press ? 2 : 1);
	}

	void NoErrors() { Assert.True(Debug.errors.Count == 0, string.Join("\n", Debug.errors)); }

	[Fact]
	public void RunsWithAccelerationDeceleratesAndJumps()
	{
		Player<PlayerMovementGround>();
		Input.Press(KeyCode.RightArrow);
		Step(1);
		Assert.Equal(1f, PlayerMovement.velocity.x, 3);
		Step(9);
		Assert.Equal(5f, PlayerMovement.velocity.x, 3);
		Assert.True(anim.sprite.IsPlaying("run"));
		Assert.NotNull(PoolManager.Pools["Effect"].transform.FindChild("stepGrass"));
		Input.Release(KeyCode.RightArrow);
		Step(1);
		Assert.Equal(2.5f, PlayerMovement.velocity.x, 3);
		Jump();
		Assert.Equal(PlayerBase.State.Air, PlayerBase.state);
		// The jump force, less one step of gravity.
		Assert.Equal(9.6f, PlayerMovement.velocity.y, 3);
		Assert.True(AudioController.IsPlaying("chesterJump"));
		Step(1);
		Assert.True(anim.sprite.IsPlaying("jump"));
		NoErrors();
	}

	[Fact]
	public void HeldJumpRisesFurtherAndJumpsAgainWhileMaxJumpsAllows()
	{
		Player<PlayerMovementGround>(m => m.maxJumps = 2);
		Jump();
		Step(6);
		// Six steps of gravity twice a step, and at the sixth step held jumpForce * dt / (6.1 / 4).
		Assert.Equal(9.6f - 4.8f + 0.4f / 1.525f, PlayerMovement.velocity.y, 3);
		Jump(false);
		Jump();
		Assert.Equal(9.6f, PlayerMovement.velocity.y, 3);
		Jump(false);
		Jump();
		Assert.Equal(9.6f - 2.4f, PlayerMovement.velocity.y, 3);
		NoErrors();
	}

	[Fact]
	public void RidesAWallAndJumpsOffIt()
	{
		Player<PlayerMovementGround>();
		body.isGrounded = false;
		Step(8);
		Collider wall = Trigger("WallJumpLeft");
		body.SendMessage("OnTriggerEnter", wall);
		Step(2);
		Assert.Equal(PlayerBase.State.WallRiding, PlayerBase.state);
		Assert.True(anim.sprite.IsPlaying("wall") && anim.IsFlipped());
		Input.Press(KeyCode.Space);
		Step(1);
		Vector3 from = body.transform.position;
		Step(1);
		Assert.Equal(-6f, PlayerMovement.velocity.x, 3);
		Assert.Equal(new Vector3(-6f, 9f, 0f) * 0.02f, body.transform.position - from);
		body.SendMessage("OnTriggerExit", wall);
		Assert.Equal(PlayerBase.State.Air, PlayerBase.state);
		NoErrors();
	}

	[Fact]
	public void ClimbsALadderCrouchesAndDropsThrough()
	{
		Player<PlayerMovementGround>();
		Collider ladder = Trigger("Ladder", 2f);
		body.SendMessage("OnTriggerEnter", ladder);
		Input.Press(KeyCode.UpArrow);
		Input.SetAxis("Vertical", 1f);
		body.isGrounded = false;
		Step(2);
		Assert.Equal(PlayerBase.State.Ladder, PlayerBase.state);
		Assert.Equal(2f, body.transform.position.x);
		Assert.True(anim.sprite.IsPlaying("climb"));
		body.SendMessage("OnTriggerExit", ladder);
		Input.Release(KeyCode.UpArrow);
		Input.SetAxis("Vertical", -1f);
		body.isGrounded = true;
		Step(1);
		// A move with no fall does not touch the ground, as Unity's controller reports.
		body.isGrounded = false;
		Step(2);
		Assert.Equal(PlayerBase.State.Crouch, PlayerBase.state);
		Assert.True(anim.sprite.IsPlaying("crouch"));
		Input.SetAxis("Vertical", 0f);
		body.isGrounded = true;
		Step(2);
		Assert.Equal(PlayerBase.State.Ground, PlayerBase.state);
		Input.Press(KeyCode.DownArrow);
		Jump();
		Assert.Equal(18, body.gameObject.layer);
		Assert.Equal(PlayerBase.State.Air, PlayerBase.state);
		Step(30);
		Assert.Equal(10, body.gameObject.layer);
		NoErrors();
	}

	[Fact]
	public void FreezeStopsThePlayerUntilShakenOff()
	{
		Player<PlayerMovementGround>();
		Input.Press(KeyCode.RightArrow);
		Step(5);
		PlayerBase.Freeze(1f);
		Step(10);
		Assert.Equal(0f, PlayerMovement.velocity.x);
		Assert.True(anim.sprite.IsPlaying("frozen"));
		for (int i = 0; i < 2; i++) { Input.Press(KeyCode.X); Step(1); Input.Release(KeyCode.X); Step(1); }
		Assert.False(PlayerBase.frozen);
		Assert.True(anim.sprite.IsPlaying("run"));
		NoErrors();
	}

	[Fact]
	public void RunningWithAttackHeldRaisesTheSpeedCapAndTheJump()
	{
		Player<PlayerMovementGroundRun>();
		Input.Press(KeyCode.X);
		Input.Press(KeyCode.RightArrow);
		Step(1);
		// Accel is 1 - runningAccelPenalty of the run cap a step.
		Assert.Equal(0.7f, PlayerMovement.velocity.x, 3);
		Step(10);
		Assert.Equal(7f, PlayerMovement.velocity.x, 3);
		Jump();
		// At the run cap the jump gets runJumpBonus.
		Assert.Equal(15f - 0.4f, PlayerMovement.velocity.y, 3);
		NoErrors();
	}

	[Fact]
	public void HoverSpendsEnergyWhileJumpIsHeldAndRefillsOnTheGround()
	{
		slider.gameObject.SetActive(false);
		PlayerMovementHover hover = Player<PlayerMovementHover>(h => h.energySlider = slider);
		Assert.True(slider.gameObject.activeSelf);
		Jump();
		Step(30);
		Assert.Equal(30, hover.hoverLengthCurrent);
		Assert.Equal(0.5f, slider.sliderValue);
		Assert.True(AudioController.IsPlaying("chegamiHover"));
		Step(40);
		Assert.Equal(60, hover.hoverLengthCurrent);
		Assert.False(AudioController.IsPlaying("chegamiHover"));
		Jump(false);
		body.isGrounded = true;
		Step(17);
		Assert.Equal(0, hover.hoverLengthCurrent);
		Assert.Equal(1f, slider.sliderValue);
		NoErrors();
	}

	[Fact]
	public void ShipMovesWithTheAxesAndTurnsWithATween()
	{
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
		Assert.Equal(new Vector3(1f, 1f, 0f), ship.transform.position);
		Input.Press(KeyCode.Space);
		Step(1);
		Assert.True(AudioController.IsPlaying("shipShiftRL"));
		Step(25);
		Assert.Equal(180f, ship.transform.localEulerAngles.y, 3);
		Assert.True(ship.IsFlipped());
		NoErrors();
	}

	[Fact]
	public void PlatformsModifyJumpSpeedAndAccelWhileThePlayerIsOn()
	{
		Player<PlayerMovementGround>();
		PlatformBase[] platforms = {
			Build<PlatformJumpMod>("JumpPad"), Build<PlatformSpeedMod>("SpeedPad", p => p.speedMod = 2f), Build<PlatformAccelMod>("Ice") };
		foreach (PlatformBase p in platforms) p.SendMessage("OnTriggerEnter", body);
		Step(1);
		Input.Press(KeyCode.RightArrow);
		Step(5);
		// accelGround * accelMod of the doubled cap, a step.
		Assert.Equal(5 * 0.2f * 0.05f * 10f, PlayerMovement.velocity.x, 3);
		Input.Release(KeyCode.RightArrow);
		Step(1);
		// deccelMod stands in for the deceleration.
		Assert.Equal(0.5f * 0.96f, PlayerMovement.velocity.x, 3);
		Jump();
		Assert.Equal(20f - 0.4f, PlayerMovement.velocity.y, 3);
		foreach (PlatformBase p in platforms) p.SendMessage("OnTriggerExit", body);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, new[] { PlayerMovement.jumpMod, PlayerMovement.speedMod, PlayerMovement.accelMod, PlayerMovement.deccelMod });
		NoErrors();
	}

	[Fact]
	public void ForceJumpAndJumpAttackBounceThePlayerAndSetRotationTurnsIt()
	{
		Player<PlayerMovementGround>();
		CharacterManager.chesters = new Dictionary<int, PlayerSwitch> { { 1, body.gameObject.AddComponent<PlayerSwitch>() } };
		CharacterManager.currentCharacterId = 1;
		body.isGrounded = false;
		Step(8);
		Build<ForceJump>("Mushroom").SendMessage("OnTriggerEnter", body);
		Assert.Equal(20f, PlayerMovement.velocity.y);
		Step(1);
		Life enemy = Build<Life>("Enemy", l => { l.tag = "Enemy"; l.lifeCurrent = 2; l.gameObject.AddComponent<BoxCollider>(); });
		Build<JumpAttack>("Feet", j => { j.damageTag = "Enemy"; j.destroyOnHit = false; }, body.transform).SendMessage("OnTriggerEnter", enemy.collider);
		Assert.Equal(0, enemy.lifeCurrent);
		Assert.Equal(10f, PlayerMovement.velocity.y);
		SetRotation turn = Build<SetRotation>("Turn", r => r.transform.rotation = Quaternion.Euler(0f, 0f, 30f));
		turn.OnTriggerEnter(body);
		Assert.Equal(turn.transform.rotation, body.transform.rotation);
		NoErrors();
	}

	[Fact]
	public void AttackFiresFromTheFacingSideWithItsEffectThenCoolsDown()
	{
		Player<PlayerMovementGround>(m => { attack.bulletName = "shot"; attack.effectName = "flash"; attack.attackDelay = 0.5f; });
		Input.Press(KeyCode.X);
		Step(1);
		Assert.Equal(body.transform.position + Vector3.right, Bullets("shot")[0].position);
		Assert.Equal(body.transform.position + Vector3.right, PoolManager.Pools["Effect"].transform.FindChild("flash").position);
		Input.Release(KeyCode.X);
		Step(1);
		Assert.True(anim.sprite.IsPlaying("idleAttack"));
		Input.Press(KeyCode.X);
		Step(1);
		Assert.Single(Bullets("shot"));
		Input.Release(KeyCode.X);
		Input.Press(KeyCode.LeftArrow);
		Step(1);
		Input.Release(KeyCode.LeftArrow);
		Step(25);
		Input.Press(KeyCode.X);
		Step(1);
		Assert.Equal(2, Bullets("shot").Count);
		Assert.Equal(body.transform.position + Vector3.left, Bullets("shot")[1].position);
		NoErrors();
	}

	[Fact]
	public void ChargeReleasedAtEachThresholdFiresItsBullet()
	{
		Player<PlayerMovementGround>(m =>
		{
			PlayerAttackCharge charge = (PlayerAttackCharge)attack;
			charge.chargeBulletNames = new[] { "shot", "shot2", "shot3" };
			charge.chargeBulletTimes = new[] { 0f, 0.5f, 1f };
			charge.chargeBulletSounds = new[] { "charge", "charge2", "charge3" };
		}, typeof(PlayerAttackCharge));
		string[] names = { "shot", "shot2", "shot3" };
		int[] held = { 5, 30, 55 };
		for (int i = 0; i < 3; i++)
		{
			Input.Press(KeyCode.X);
			Step(2);
			Assert.True(AudioController.IsPlaying("charge"));
			Step(held[i] - 2);
			Input.Release(KeyCode.X);
			Step(1);
			Assert.False(AudioController.IsPlaying("charge"));
			foreach (string name in names) Assert.Equal(name == names[i] ? 1 : 0, Bullets(name).Count);
			PoolManager.Pools["Bullet"].Despawn(Bullets(names[i])[0]);
		}
		NoErrors();
	}

	[Fact]
	public void AutoAttackFiresOnlyWhileItsObjectIsActive()
	{
		Player<PlayerMovementGround>(m => { attack.enabled = false; attack.bulletName = "shot"; attack.attackDelay = 0.5f; }, typeof(PlayerAttackAuto));
		Assert.Empty(Bullets("shot"));
		AutoAttack auto = Build<AutoAttack>("AutoItem", a => a.enableOn = "chester");
		Step(1);
		Assert.Single(Bullets("shot"));
		Step(26);
		Assert.Equal(2, Bullets("shot").Count);
		auto.gameObject.SetActive(false);
		Step(50);
		Assert.Equal(2, Bullets("shot").Count);
		NoErrors();
	}

	void Special(Type type, Action<PlayerAttackSpecial> setUp)
	{
		Player<PlayerMovementGround>(m =>
		{
			PlayerAttackSpecial special = (PlayerAttackSpecial)attack;
			special.energySlider = slider;
			special.alertText = "SPECIAL";
			setUp(special);
		}, type);
		Input.Press(KeyCode.X);
		Step(1);
		Input.Release(KeyCode.X);
	}

	[Fact]
	public void SpecialAttackSpendsEnergyAndBlocksWhenShort()
	{
		Special(typeof(PlayerAttackSpecial), s => s.bulletName = "shot");
		Assert.Single(Bullets("shot"));
		Assert.Equal(0f, slider.sliderValue);
		Assert.Equal("SPECIAL", GameObject.Find("Label_GiantAlert").GetComponent<UILabel>().text);
		Step(1);
		Input.Press(KeyCode.X);
		Step(1);
		Assert.Single(Bullets("shot"));
		Assert.True(AudioController.IsPlaying("block"));
		Assert.NotNull(slider.GetComponent<iTween>());
		Input.Release(KeyCode.X);
		// rechargeRate 5 a second refills the 10 energy in two seconds.
		Step(100);
		Assert.Equal(1f, slider.sliderValue, 2);
		Input.Press(KeyCode.X);
		Step(1);
		Assert.Equal(2, Bullets("shot").Count);
		NoErrors();
	}

	[Fact]
	public void RobitIsSummonedWith50LifeAndKeepsBesideThePlayer()
	{
		LifeFollower robit = Build<LifeFollower>("Robit", l =>
		{
			l.gameObject.AddComponent<tk2dSprite>();
			l.gameObject.AddComponent<RobitMovement>().followSpeed = 10f;
		});
		robit.gameObject.SetActive(false);
		Special(typeof(PlayerAttackSpecialRobit), s =>
		{
			((PlayerAttackSpecialRobit)s).robitBuddy = robit.gameObject;
			foreach (float x in new[] { -1f, 1f })
			{
				GameObject target = new GameObject(x < 0 ? "RobitTargetLeft" : "RobitTargetRight");
				target.transform.parent = s.transform;
				target.transform.localPosition = new Vector3(x, 1f, 0f);
			}
			robit.GetComponent<RobitMovement>().playerAnimation = anim;
		});
		Assert.True(robit.gameObject.activeSelf);
		Assert.Equal(50, robit.lifeCurrent);
		Assert.True(AudioController.IsPlaying("chester_bitSummon"));
		Step(60);
		Assert.Equal(GameObject.Find("RobitTargetRight").transform.position, robit.transform.position);
		Input.Press(KeyCode.LeftArrow);
		Step(1);
		Input.Release(KeyCode.LeftArrow);
		Step(60);
		Assert.Equal(GameObject.Find("RobitTargetLeft").transform.position, robit.transform.position);
		Assert.True(robit.GetComponent<tk2dSprite>().flippedX);
		NoErrors();
	}
}
