/*
 * Integration tests for camera triggers and tracking, pooled effects with camera shake, step dust
 * from the run animation, the death effect, stick-driven camera turn, scaling growth, sprite and
 * life-bar blinking, and scenery tilting. Rig builds a full camera setup that most tests share,
 * and Zone adds trigger volumes whose child camera pose gives the target position, depth and
 * rotation. Tests push the game forward with Frames or Engine.Run and compare positions, colours
 * and flags at chosen times. The constructor resets static trigger, death and style state, since
 * statics persist between the per-test instances.
 */
using UnityEngine;
using Xunit;

public class CameraAndEffectsTests : Scene
{
	Camera cam, bg;
	SmoothCamera2D smooth;
	tk2dSprite player;

	/// <summary>
	/// Compares vectors with a 0.01 tolerance, because smoothed camera motion does not land on
	/// exact floats.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	public CameraAndEffectsTests()
	{
		SaveLoad.NewData();
		// 9999 matches no trigger id used here, so the first trigger each test fires is never
		// taken as a repeat.
		SmoothCamera2D.currentTriggerId = 9999;
		EffectManager.deathAnimating = false;
		StyleManager.worldTimeScale = 1f;
		StyleManager.currentStyle = 0;
	}

	// The level's camera rig: the shaken container, the main camera following the player, the
	// background camera, the style manager's slow time, the blackout and the effect manager.
	void Rig()
	{
		GameObject container = new GameObject("CameraContainer"), point1 = new GameObject("point1"), point2 = new GameObject("point2");
		container.AddComponent<CameraShake>();
		point2.transform.position = Vector3.up;
		player = Build<tk2dSprite>("Player", p => p.gameObject.AddComponent<CameraTracker>());
		cam = Build<Camera>("Main Camera", c =>
		{
			c.tag = "MainCamera";
			c.transform.position = new Vector3(0, 0, -10);
			smooth = c.gameObject.AddComponent<SmoothCamera2D>();
			smooth.target = player.transform; smooth.moveTo = c.gameObject; smooth.point1 = point1; smooth.point2 = point2;
			c.gameObject.AddComponent<LerpFOV>().camera = c;
			c.gameObject.AddComponent<LerpRotation>().target = c.gameObject;
			c.gameObject.AddComponent<ImageRefractionEffect>();
		}, container.transform);
		bg = Build<Camera>("Background Camera", c => { c.gameObject.AddComponent<LerpFOV>().camera = c; c.gameObject.AddComponent<LerpRotation>().target = c.gameObject; });
		Build<SlowTime>("_StyleManager", s => s.colorEffect = s.gameObject.AddComponent<ColorCorrectionCurves>());
		Build<Blackout>("Blackout", b => b.setBlackoutPanel = b.gameObject.AddComponent<UIPanel>());
		Build<EffectManager>("_EffectManager");
		Frames(1);
	}

	/// <summary>
	/// The child Camera's transform is the pose the trigger applies; its position and rotation are
	/// read, and time 1 is the move duration the assertions rely on.
	/// </summary>
	CamControl Zone(int id, CamControl.Mode mode, CamControl.Track track, Vector3 pose)
	{
		return Build<CamControl>("camTrigger" + id, z =>
		{
			z.tag = "CameraTrigger"; z.triggerId = id; z.mode = mode; z.track = track; z.time = 1f;
			z.gameObject.AddComponent<BoxCollider>();
			Build<Camera>("Pose", p => p.transform.position = pose, z.transform);
		});
	}

	[Fact]
	public void ACameraTriggerMovesTheCameraSetsTrackingAndFiresOnceUntilAnotherFires()
	{
		Rig();
		CameraTrigger trigger = player.gameObject.AddComponent<CameraTrigger>();
		CamControl arena = Zone(1, CamControl.Mode.MoveTo, CamControl.Track.TrackNone, new Vector3(30, 4, -12));
		CamControl corridor = Zone(2, CamControl.Mode.SetY, CamControl.Track.TrackX, new Vector3(0, -3, -8));
		arena.GetComponentInChildren<Camera>().transform.rotation = Quaternion.Euler(0, 0, 10);
		Frames(1);
		trigger.SendMessage("OnTriggerEnter", arena.collider);
		Engine.Run(0.5f);
		// Halfway through the one-second move the camera is expected somewhere between the start x
		// of 0 and the target x of 30.
		Assert.InRange(cam.transform.position.x, 5f, 25f);
		Engine.Run(0.6f);
		Near(new Vector3(30, 4, -12), cam.transform.position);
		Assert.Equal(10f, cam.transform.eulerAngles.z, 3);
		Assert.False(smooth.trackX || smooth.trackY);

		smooth.trackX = true;
		// Entering the same trigger again is expected to do nothing, so trackX, set by hand just
		// before, stays true.
		trigger.SendMessage("OnTriggerEnter", arena.collider);
		Assert.True(smooth.trackX);
		trigger.SendMessage("OnTriggerEnter", corridor.collider);
		// SetY with TrackX is expected to keep the camera's current x of 30 from the arena, take y
		// -3 and depth -8 from the corridor pose, and track x.
		Assert.Equal(new Vector3(30, -3, -8), new Vector3(smooth.setX, smooth.setY, smooth.setZ));
		Assert.True(smooth.trackX && !smooth.trackY);
		// Once a different trigger has fired, the arena fires again and its TrackNone clears
		// trackX.
		trigger.SendMessage("OnTriggerEnter", arena.collider);
		Assert.False(smooth.trackX);
	}

	[Theory]
	[InlineData(CamControl.Mode.SetX, 30f, 0f, -12f)]
	[InlineData(CamControl.Mode.SetAll, 30f, 4f, -12f)]
	[InlineData(CamControl.Mode.JustMove, 0f, 0f, -10f)]
	public void EachSetModeWritesItsAxesAndDepthAndJustMoveNone(CamControl.Mode mode, float setX, float setY, float setZ)
	{
		Rig();
		CamControl zone = Zone(1, mode, CamControl.Track.TrackNone, new Vector3(30, 4, -12));
		Frames(1);
		zone.SendMessage("UpdateCamera");
		Assert.Equal(new Vector3(setX, setY, setZ), new Vector3(smooth.setX, smooth.setY, smooth.setZ));
	}

	[Fact]
	public void TheCameraFollowsWithTheLeadWhichFlipsOnlyAfterFacingBackAWhile()
	{
		Rig();
		player.transform.position = new Vector3(5, 2, 0);
		// One unit is 62.35 px of 720 at depth 10, so the screen is 20.53 units wide and 11.55
		// high; a lead of 0.3 puts the target 3.08 units behind the centre.
		Frames(60);
		// The player is at x 5, so a 3.079 lead puts the camera at 8.079; at y the camera is
		// expected at 0 while vertical scrolling is off.
		Near(new Vector3(8.079f, 0, -10), cam.transform.position);
		player.FlipX();
		Engine.Run(0.9f);
		// 0.9 s after the flip the lead has not turned, so x stays at 8.079.
		Assert.Equal(8.079f, cam.transform.position.x, 2);
		Engine.Run(3f);
		// After facing back long enough the lead flips to the other side: 5 - 3.079 = 1.921.
		Near(new Vector3(1.921f, 0, -10), cam.transform.position);
		smooth.SetScrolling(false, true);
		Frames(60);
		// With only vertical scrolling on, the camera is expected at x 0 and y 2.577, that is
		// 0.577 above the player's y of 2.
		Near(new Vector3(0, 2.577f, -10), cam.transform.position);
	}

	/// <summary>
	/// The prefab is kept inactive; its two children end at 0.5 s and 1 s, so the parent should
	/// outlast the first child and end with the second.
	/// </summary>
	SpawnPool EffectPool()
	{
		GameObject spark = new GameObject("spark");
		spark.SetActive(false);
		spark.AddComponent<EffectParant>();
		Build<Effect>("flame", e => { e.lifetime = 0.5f; e.gameObject.AddComponent<EffectShakeCam>().shakeStrength = 50; }, spark.transform);
		Build<Effect>("smoke", e => { e.lifetime = 1f; e.transform.localPosition = Vector3.up; e.gameObject.AddComponent<EffectMove>(); }, spark.transform);
		SpawnPool pool = Build<SpawnPool>("Effect");
		pool.prefabs["spark"] = spark.transform;
		return pool;
	}

	[Fact]
	public void AnEffectShakesTheCameraEndsByLifetimeAndItsParentDespawnsWhenAllChildrenEnd()
	{
		Rig();
		SpawnPool pool = EffectPool();
		player.transform.position = new Vector3(5, 2, 0);
		EffectManager.CreateEffect("spark", player.transform);
		Transform spark = pool.transform.GetChild(0);
		Assert.Equal(player.transform.position, spark.position);
		Assert.Equal(Vector3.up, spark.GetChild(1).localPosition);
		CameraShake shake = GameObject.Find("CameraContainer").GetComponent<CameraShake>();
		// A shakeStrength of 50 on the flame is expected to set the container's intensity to 0.01.
		Assert.Equal(0.01f, shake.shakeIntensity, 5);
		Engine.Run(0.7f);
		Assert.True(shake.shakeIntensity <= 0);
		// At 0.7 s the flame has ended and the shake has run out, but the smoke's 1 s lifetime
		// keeps the parent active.
		Assert.True(spark.gameObject.activeSelf);
		Engine.Run(0.4f);
		// By 1.1 s both children have ended, so the parent is expected to despawn.
		Assert.False(spark.gameObject.activeSelf);

		shake.transform.position = Vector3.right;
		EffectManager.CreateEffect("spark", player.transform);
		// The second spawn is expected to reuse the despawned instance rather than add a second
		// child.
		Assert.Equal(1, pool.transform.childCount);
		Assert.True(spark.gameObject.activeSelf);
		Frames(1);
		// Shaking is expected to move the container only slightly around its new position x of 1.
		Assert.InRange(shake.transform.position.x, 0.9f, 1.1f);
		Engine.Run(1.1f);
		Assert.False(spark.gameObject.activeSelf);
	}

	[Fact]
	public void ARunningPlayerSpawnsOneStepEffectAtItsFeetPerStepFrameOfTheRunClipOnly()
	{
		GameObject dust = new GameObject("stepgrass");
		dust.SetActive(false);
		SpawnPool pool = Build<SpawnPool>("Effect");
		pool.prefabs["stepgrass"] = dust.transform;
		tk2dAnimatedSprite runner = Build<tk2dAnimatedSprite>("Player", s =>
		{
			GameObject feet = new GameObject("stepPoint");
			feet.transform.parent = s.transform;
			feet.transform.localPosition = Vector3.down;
			PlayerEffects effects = s.gameObject.AddComponent<PlayerEffects>();
			effects.steps = new[] { 1, 3 }; effects.stepEffect = "step"; effects.platformType = "grass";
		});
		runner.transform.position = new Vector3(2, 0, 0);
		runner.Play("idle");
		// Step effects come only from the run clip, so a second of idle spawns nothing.
		Engine.Run(1f);
		Assert.Equal(0, pool.transform.childCount);
		// The placeholder run clip loops four frames at 12 fps: frames 1 and 3 come three times a second.
		runner.Play("run");
		Engine.Run(0.95f);
		// In the placeholder clip the frame is (int)(t * 12) % 4; over 0.95 s frames 0 to 11 play,
		// and indices 1, 5, 9 and 3, 7, 11 give six steps.
		Assert.Equal(6, pool.transform.childCount);
		// The stepPoint child sits one unit below the runner at x 2, so the dust is expected at
		// (2, -1, 0).
		Near(new Vector3(2, -1, 0), pool.transform.GetChild(0).position);
	}

	[Fact]
	public void DeathZoomsRollsSlowsAndFadesOnceAtATimeAndReturnsAfterTwoAndAHalfSeconds()
	{
		Rig();
		EffectManager.DeathEffect();
		Engine.Run(0.5f);
		Assert.Equal(15f, cam.fieldOfView);
		Assert.Equal(15f, bg.fieldOfView);
		Assert.Equal(160f, cam.transform.localEulerAngles.z, 3);
		Assert.Equal(200f, bg.transform.localEulerAngles.z, 3);
		Assert.Equal(0.5f, StyleManager.worldTimeScale);
		Assert.InRange(Blackout.blackoutPanel.alpha, 0.2f, 0.3f);
		// This call comes while the first death effect is still running and is expected to be
		// ignored, so the return still happens about 2.5 s after the first call.
		EffectManager.DeathEffect();
		Engine.Run(2.2f);
		Assert.Equal(60f, cam.fieldOfView);
		Assert.Equal(0f, cam.transform.localRotation.z, 3);
		Assert.Equal(0f, bg.transform.localRotation.z, 3);
		Engine.Run(0.5f);
		Assert.Equal(0f, cam.transform.localRotation.z, 3);

		// Once the first effect has finished, a new call is expected to zoom again.
		EffectManager.DeathEffect();
		Engine.Run(0.5f);
		Assert.Equal(15f, cam.fieldOfView);
	}

	[Fact]
	public void AStickTurnsAFewDegreesFromTheStartingAngles()
	{
		ShakeCameraStick stick = Build<ShakeCameraStick>("Camera", s => s.transform.eulerAngles = new Vector3(0, 90, 0));
		Frames(60);
		Assert.Equal(90f, stick.transform.eulerAngles.y, 1);
		Input.SetAxis("Joy1 Axis 4", 1f);
		Frames(60);
		// Full stick deflection is expected to turn the camera 8 degrees, from 90 to 98.
		Assert.Equal(98f, stick.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void AGrowthTakesItsPaceAfreshOnEachEnable()
	{
		// A fixed seed makes the random growth pace the same on every run.
		UnityEngine.Random.seed = 3;
		GrowOnEnable grow = Build<GrowOnEnable>("Robit", g => { g.targetScale = 1f; g.speed = 0.2f; g.gameObject.AddComponent<AutoAttack>(); });
		// Twenty quick disable and enable cycles are expected to restart the growth each time, so
		// six frames later the scale is still small.
		for (int i = 0; i < 20; i++) { grow.gameObject.SetActive(false); grow.gameObject.SetActive(true); }
		Frames(6);
		Assert.InRange(grow.transform.localScale.x, 0.005f, 0.07f);
	}

	[Fact]
	public void ABlinkAlternatesItsColoursWithASoundThenRestoresTheOriginal()
	{
		BlinkSpriteSound blink = Build<BlinkSpriteSound>("Sign", b => { b.sprite = b.gameObject.AddComponent<tk2dSprite>(); b.sprite.color = Color.gray; b.blinkSound = "signBlink"; });
		Frames(1);
		blink.BeginBlinking();
		Engine.Run(0.55f);
		Assert.Equal(Color.red, blink.sprite.color);
		Assert.True(AudioController.IsPlaying("signBlink"));
		Engine.Run(0.5f);
		// At 0.55 s the sprite is red and at 1.05 s white, and by 2.05 s the original gray is back
		// and stays.
		Assert.Equal(Color.white, blink.sprite.color);
		Engine.Run(1f);
		Assert.Equal(Color.gray, blink.sprite.color);
		Engine.Run(1f);
		Assert.Equal(Color.gray, blink.sprite.color);
	}

	[Fact]
	public void TheLifeBarBlinksFasterAtHalfOrLess()
	{
		UISlider bar = Build<UISlider>("LifeBar", s => s.gameObject.AddComponent<Flash>().lifeSprite = s.gameObject.AddComponent<UISprite>());
		UISprite sprite = bar.GetComponent<Flash>().lifeSprite;
		bar.sliderValue = 0.6f;
		Frames(30);
		Assert.Equal(Color.white, sprite.color);
		bar.sliderValue = 0.2f;
		Frames(1);
		// At 0.6 the bar stays white; at 0.2 it is expected to turn red within one frame and then
		// alternate roughly every 0.3 s.
		Assert.Equal(Color.red, sprite.color);
		Engine.Run(0.35f);
		Assert.Equal(Color.white, sprite.color);
		Engine.Run(0.3f);
		Assert.Equal(Color.red, sprite.color);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(4, false)]
	public void SceneryTiltsWithThePlayersSpeedAndBackExceptInStyleFour(int style, bool tilts)
	{
		StyleManager.currentStyle = style;
		PlayerData.playerXVelocity = -1f;
		SceneryShake bush = Build<SceneryShake>("Bush", s => s.gameObject.AddComponent<BoxCollider>());
		GameObject other = new GameObject("Player");
		other.tag = "Player";
		Frames(1);
		bush.SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
		// After rotateTime the bush is expected at rotationValueBase in normal styles and untilted
		// in style 4, and after another rotateTime plus 0.1 s to be upright in both cases.
		Engine.Run(bush.rotateTime);
		Assert.Equal(tilts ? bush.rotationValueBase : 0f, bush.transform.eulerAngles.z, 2);
		Engine.Run(bush.rotateTime + 0.1f);
		Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, bush.transform.rotation), 2);
	}
}
