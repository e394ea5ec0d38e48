/*
 * Exercises world pieces (moving and vanishing platforms, cannons, a freezing bullet, a walking
 * enemy, two bosses, birds, a door and a sign) by building them in a scene, sending them the
 * trigger and reset messages they react to, advancing time with Engine.Run or Frames, and checking
 * positions, activity and spawned pool objects. Every test goes through the shared helpers below,
 * which set up global style rates, the active player and pooled prefabs. The constructor clears
 * static managers first, because xUnit makes a new instance per test and this state would
 * otherwise leak between tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	public WorldTests()
	{
		// Resets global save, style, pool, enemy and player state so each test starts with no
		// enemies, no pools, rate 1 and the player on the ground.
		SaveLoad.NewData();
		Rates(1f);
		PoolManager.Pools.Clear();
		ItemManager.enemies = new List<EnemyBase>();
		PlayerBase.state = PlayerBase.State.Ground;
	}

	// The loaded styles' rates, as StyleManager applies them.
	static void Rates(float rate)
	{
		// Filling 100 entries lets any style index read the same rate. A test that passes 2
		// doubles every style-scaled speed, fire rate and timer at once.
		StyleManager.enemyMovementRates = StyleManager.platformMovementRates = StyleManager.enemyFireRates = StyleManager.playerFallRates =
			StyleManager.itemDropRates = StyleManager.expRates = StyleManager.ammoCostRates = Enumerable.Repeat(rate, 100).ToArray();
		StyleManager.currentStyle = 0;
		StyleManager.worldTimeScale = 1f;
		// Runs after currentStyle and worldTimeScale are set, since it reads them.
		StyleManager.SetStyleModifiers();
	}

	/// <summary>
	/// Spawns the pool's named prefab at the origin with no rotation.
	/// </summary>
	static Transform Spawn(SpawnPool pool, string name) => pool.Spawn(pool.prefabs[name], Vector3.zero, Quaternion.identity);

	/// <summary>
	/// Matches transforms by exact name. GetComponentsInChildren skips inactive objects, so only
	/// instances that are still active are counted.
	/// </summary>
	static Transform[] Spawned(SpawnPool pool, string name) => pool.GetComponentsInChildren<Transform>().Where(t => t.name == name).ToArray();

	static Collider Tagged(string tag, Transform parent = null)
	{
		// Names the object after its tag so each collider is easy to find in the hierarchy. The
		// BoxCollider is what trigger handlers receive.
		BoxCollider c = new GameObject(tag).AddComponent<BoxCollider>();
		c.tag = tag;
		if (parent != null) c.transform.parent = parent;
		return c;
	}

	// The active character, as CharacterManager's level reset leaves it.
	static Collider Player()
	{
		Collider c = Tagged("Player");
		CharacterManager.currentCharacterId = 1;
		// Registers the collider's object as character 1's PlayerSwitch, so code that looks up the
		// current character finds this collider.
		CharacterManager.chesters = new Dictionary<int, PlayerSwitch> { { 1, c.gameObject.AddComponent<PlayerSwitch>() } };
		return c;
	}

	static Transform Node(float x, Transform parent = null)
	{
		Transform t = new GameObject("node").transform;
		t.position = new Vector3(x, 0, 0);
		t.parent = parent;
		return t;
	}

	static void Mortal(Life life, int lifeMax)
	{
		// Starts at full health, with effects and deactivation on the enemy's own object, so a
		// kill turns that object off.
		life.lifeMax = life.lifeCurrent = lifeMax;
		life.effectPoint = life.transform;
		life.deactivateWhenKilled = life.gameObject;
	}

	[Fact]
	public void PlatformPingPongsAcrossItsNodesCarryingThePlayer()
	{
		Transform player = Player().transform;
		Transform platform = Build<PlatformMove>("Platform", p => { p.nodes = new[] { Node(0), Node(4), Node(8) }; p.speed = 5f; }).transform;
		Transform end = Build<PlatformMove>("End", p => { p.nodes = new[] { Node(1), Node(3) }; p.state = PlatformMove.State.End; p.transform.position = Vector3.left; }).transform;
		// Speed 5 from node 0: after 1.2 s the platform is near 6, and the riding player stays 0.1
		// left of it.
		platform.SendMessage("OnTriggerEnter", player.collider);
		Engine.Run(1.2f);
		Assert.InRange(platform.position.x, 5.9f, 6.1f);
		Assert.Equal(platform.position.x - 0.1f, player.position.x, 3);
		Engine.Run(1.2f);
		// Turned within a unit of the last node.
		Assert.InRange(platform.position.x, 2f, 2.3f);
		Assert.Equal(platform.position.x - 0.1f, player.position.x, 3);
		// A level reset starts both afresh: up the nodes, and the stopped one moving again.
		platform.SendMessage("ResetLevel");
		end.SendMessage("ResetLevel");
		Engine.Run(1f);
		Assert.InRange(platform.position.x, 6f, 8f);
		Assert.InRange(end.position.x, 1.9f, 2.1f);
	}

	[Fact]
	public void PlatformMovesOnlyWhileRiddenAndReturnsWhenLeft()
	{
		Collider player = Player();
		Transform platform = Build<PlatformMoveWhenOn>("Platform", p =>
		{
			p.nodes = new[] { Node(0), Node(4) }; p.speed = 5f; p.state = PlatformMove.State.End; p.returnWhenInactive = true;
		}).transform;
		// Nobody is riding yet, so the platform stays on node 0.
		Engine.Run(0.5f);
		Assert.Equal(0f, platform.position.x);
		platform.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.5f);
		// Half a second at speed 5 carries it to about 2.5.
		Assert.InRange(platform.position.x, 2.3f, 2.5f);
		platform.SendMessage("OnTriggerExit", player);
		Engine.Run(1f);
		// With returnWhenInactive it heads back toward node 0 once the player leaves.
		Assert.InRange(platform.position.x, 0f, 1f);
		float left = platform.position.x;
		platform.SendMessage("ResetLevel");
		Engine.Run(1f);
		// After a reset, an unridden platform stays where it was left.
		Assert.Equal(left, platform.position.x);

		// A Loop platform heading back to node 0 turns back when left.
		Transform loop = Build<PlatformMoveWhenOn>("Loop", p => { p.nodes = new[] { Node(0), Node(4) }; p.state = PlatformMove.State.Loop; p.returnWhenInactive = true; }).transform;
		loop.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.8f);
		left = loop.position.x;
		loop.SendMessage("OnTriggerExit", player);
		Engine.Run(0.1f);
		Assert.True(loop.position.x > left);
		// Checks that nothing in these moves logged an error.
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void VanishingPlatformsCycleOnlyWhileThePlayerIsInTheirZone()
	{
		Collider player = Player();
		var platform = Build<tk2dSprite>("Vanish", p => { p.gameObject.AddComponent<PlatformVanish>(); p.gameObject.AddComponent<BoxCollider>(); });
		var controller = Build<VanishingPlatformController>("Controller", c => c.platforms = new[] { platform.GetComponent<PlatformVanish>() });
		var zone = Build<PlatformTriggerZone>("Zone", z => z.platformController = controller);
		// The frame lets the pieces start before the zone is entered.
		Frames(1);
		zone.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.5f);
		Assert.True(platform.collider.enabled);
		Engine.Run(2f);
		// The platform is still solid at 0.5 s and has vanished by 2.5 s, ending on sprite 16.
		Assert.False(platform.collider.enabled);
		Assert.Equal(16, platform.spriteId);
		zone.SendMessage("OnTriggerExit", player);
		Engine.Run(2f);
		// After the player leaves, the platform is not brought back within 2 s.
		Assert.False(platform.collider.enabled);
	}

	[Theory]
	[InlineData(1f, 2)]
	[InlineData(2f, 4)]
	public void TimedCannonFiresFromItsLocationsAtTheStyleFireRate(float rate, int shots)
	{
		Rates(rate);
		SpawnPool bullets = Pool("Bullet", "shot"), effects = Pool("Effect", "flash");
		var cannon = Build<CannonTimedRandomLocation>("Cannon", c =>
		{
			// One 1 s delay with a 0.5 s offset. The style fire rate divides the delay, so the 2 s
			// window holds 2 shots at rate 1 and 4 at rate 2.
			c.delays = new[] { 1f }; c.timeOffset = 0.5f; c.fireLocations = new List<Transform>();
			c.bulletName = "shot"; c.effectName = "flash"; c.fireAnimation = "fire";
			c.fireLocation = c.effectLocation = Node(0);
			c.sprite = c.gameObject.AddComponent<tk2dAnimatedSprite>();
			// A child called fireLocations holds the candidate points at x = -5 and x = 5, so
			// every bullet must appear at one of them.
			Transform locations = Node(0, c.transform);
			locations.name = "fireLocations";
			Node(-5, locations); Node(5, locations);
		});
		Engine.Run(0.1f);
		// The fire animation has started within the first 0.1 s, and shots fired by then are left
		// out of the count.
		Assert.True(cannon.sprite.IsPlaying("fire"));
		int first = Spawned(bullets, "shot").Length;
		Engine.Run(2f);
		Transform[] fired = Spawned(bullets, "shot");
		Assert.Equal(shots, fired.Length - first);
		// Each bullet comes with one flash effect.
		Assert.Equal(fired.Length, Spawned(effects, "flash").Length);
		Assert.All(fired, b => Assert.Equal(5f, Mathf.Abs(b.position.x)));
	}

	[Fact]
	public void ActivatedCannonFiresWhenAPlayerBulletHitsIt()
	{
		SpawnPool bullets = Pool("Bullet", "shot");
		var cannon = Build<ActivatedCannon>("Cannon", c =>
		{
			c.bulletName = "shot"; c.fireAnimation = "fire"; c.fireDelay = 0.2f; c.fireLocation = c.transform;
			c.sprite = c.gameObject.AddComponent<tk2dAnimatedSprite>();
		});
		var target = Build<ActivateCannonOnHit>("Target", t => t.cannonBase = cannon);
		Frames(1);
		target.SendMessage("OnTriggerEnter", Tagged("BulletEnemy"));
		// Enemy bullets don't trigger it.
		Assert.False(cannon.sprite.Playing);
		target.SendMessage("OnTriggerEnter", Tagged("BulletPlayer"));
		Assert.True(cannon.sprite.IsPlaying("fire"));
		// A player bullet starts the animation at once, but the shot waits for fireDelay.
		Assert.Empty(Spawned(bullets, "shot"));
		Engine.Run(0.2f);
		Assert.Single(Spawned(bullets, "shot"));
	}

	[Fact]
	public void ShockwaveBulletFreezesIntoABlinkingPlatformAndTurnsBack()
	{
		SpawnPool bullets = Pool("Bullet");
		// Set up as a prefab so the cannon spawns copies of it. The speed of 2 units per second is
		// used in the position checks below.
		BulletPlatform bullet = Prefab(bullets, "ice").AddComponent<BulletPlatform>();
		bullet.speed = new Vector3(2, 0, 0);
		bullet.destructTimer = bullet.gameObject.AddComponent<SelfDestruct>();
		bullet.goBullet = Node(0, bullet.transform).gameObject;
		bullet.goPlatform = Node(0, bullet.transform).gameObject;
		bullet.platformBlink = bullet.goPlatform.AddComponent<BlinkSprite>();
		bullet.platformBlink.sprite = bullet.goPlatform.AddComponent<tk2dSprite>();
		GameObject shot = Prefab(bullets, "playerShot");
		shot.AddComponent<SelfDestruct>().destructEffect = "";
		// A tagged child collider, which is why the hit is read with GetComponentInChildren.
		Tagged("PlayerBullet", shot.transform);
		var cannon = Build<CannonPlain>("Cannon", c => { c.bulletName = "ice"; c.effectName = ""; c.fireLocation = c.transform; });
		Build<LandShockwave>("Boss", l => l.cannonPlain = cannon).SendMessage("Landed");

		// Landed made the cannon spawn the ice bullet, so this is the live copy in the pool, not
		// the prefab.
		bullet = bullets.GetComponentInChildren<BulletPlatform>();
		Engine.Run(0.5f);
		// At 2 units per second it is near 1 after 0.5 s.
		Assert.InRange(bullet.transform.position.x, 0.9f, 1.1f);
		Transform hit = Spawn(bullets, "playerShot");
		bullet.SendMessage("OnTriggerEnter", hit.GetComponentInChildren<Collider>());
		// The hit swaps the bullet for the platform and removes the player's shot.
		Assert.True(bullet.goPlatform.activeSelf && !bullet.goBullet.activeSelf);
		Assert.False(hit.gameObject.activeSelf);
		// A second freeze a second later starts the platform's time again.
		Engine.Run(1f);
		bullet.SendMessage("OnTriggerEnter", Spawn(bullets, "playerShot").GetComponentInChildren<Collider>());
		Engine.Run(2.5f);
		// After 2.5 s from the second freeze it still hasn't moved and is blinking.
		Assert.InRange(bullet.transform.position.x, 0.9f, 1.1f);
		Assert.True(bullet.platformBlink.blinking);
		Engine.Run(0.5f);
		// About 3 s after the last freeze it turns back into a bullet, and half a second more
		// moves it to about 2.
		Assert.True(!bullet.goPlatform.activeSelf && bullet.goBullet.activeSelf);
		Engine.Run(0.5f);
		Assert.InRange(bullet.transform.position.x, 1.9f, 2.1f);
	}

	[Fact]
	public void EnemyWalksBackAtALevelResetTurnsAtABarrierAndIsShotToDeath()
	{
		SpawnPool effects = Pool("Effect", "explosion", "hit1"), bullets = Pool("Bullet");
		EnemyCollision shot = Prefab(bullets, "shot").AddComponent<EnemyCollision>();
		shot.damageTag = "Enemy"; shot.baseDamage = 1; shot.damageEffect = ""; shot.goDespawn = shot.transform;
		var items = Build<ItemManager>("_ItemManager");
		var enemy = Build<EnemyWalk>("Enemy", e =>
		{
			e.tag = "Enemy";
			e.turning = true;
			e.gameObject.AddComponent<BoxCollider>();
			Mortal(e.gameObject.AddComponent<Life>(), 2);
			e.GetComponent<Life>().sprite = e.gameObject.AddComponent<tk2dAnimatedSprite>();
		});
		Engine.Run(1f);
		// It walks left about 2 units in a second.
		Assert.Equal(-2f, enemy.transform.position.x, 1);
		items.SendMessage("ResetLevel");
		// The item manager's level reset puts the enemy back at the origin.
		Assert.Equal(Vector3.zero, enemy.transform.position);
		enemy.SendMessage("OnTriggerEnter", Tagged("EnemyBarrier"));
		Engine.Run(1f);
		Assert.Equal(2f, enemy.transform.position.x, 1);
		// Now moving right, it ends near 2 with its sprite flipped.
		Assert.True(enemy.sprite.flippedX);

		for (int i = 0; i < 3; i++)
		{
			// The second shot comes within the invincibility after the first hit and is absorbed.
			Spawn(bullets, "shot").SendMessage("OnTriggerEnter", enemy.collider);
			// Shots land at 0 s, 0.5 s and 1.1 s. With 2 life and 1 damage each, the first and
			// third shots kill it.
			Engine.Run(i == 0 ? 0.5f : 0.6f);
			Assert.Equal(i == 2, !enemy.gameObject.activeSelf);
		}
		Assert.Equal(2, Spawned(effects, "explosion").Length);
		// No active shot with EnemyCollision is left in the pool.
		Assert.Empty(bullets.GetComponentsInChildren<EnemyCollision>());
	}

	[Fact]
	public void OrganBossWakesAHandAtItsOrganCount()
	{
		Pool("Effect", "explosion");
		var boss = Build<BossControllerOrgan>("Boss");
		GameObject hand = new GameObject("Hand");
		hand.SetActive(false);
		// The hand stays off until two organs have been destroyed.
		boss.lstHands.Add(Build<EnemyBossHand>("HandControl", h => { h.organsToActivate = 2; h.hand = hand; }));
		for (int i = 0; i < 2; i++)
		{
			Assert.False(hand.activeSelf);
			var organ = Build<LifeEnemyOrgan>("Organ", o => { o.bossController = boss; Mortal(o, 1); });
			// One life, so a single hit kills the organ and turns its object off.
			organ.SendMessage("CheckHit", new Vector2(1, 0));
			Assert.False(organ.gameObject.activeSelf);
		}
		Assert.True(hand.activeSelf);
	}

	[Fact]
	public void DoorBossOpensItsDoorsInTurnAtThePlatformRate()
	{
		// At rate 2 the door boss's times are halved: each door stays open 0.5 s, and the next
		// door opens 1 s after the last one did.
		Rates(2f);
		MechanicalDoor[] doors = new MechanicalDoor[2];
		for (int i = 0; i < 2; i++)
			doors[i] = Build<MechanicalDoor>("Door", d => { d.goOpen = new GameObject("open"); d.goClosed = new GameObject("closed"); });
		Build<BossControllerDoors>("Boss", b => { b.doors = doors; b.onTime = 1f; b.timeToNext = 2f; });
		Frames(1);
		// Door 0 opens on the first frame.
		Assert.True(doors[0].goOpen.activeSelf && !doors[0].goClosed.activeSelf && !doors[1].open);
		Engine.Run(0.6f);
		Assert.True(!doors[0].open && !doors[1].open);
		Engine.Run(0.5f);
		// Door 1 opens at 1 s.
		Assert.True(doors[1].open);
		Engine.Run(1f);
		// At 2 s it is door 0's turn again.
		Assert.True(doors[0].open && !doors[1].open);
	}

	[Fact]
	public void StartledBirdFliesOffAndHidesOutOfView()
	{
		// Starts visible so it only goes inactive when the test hides it.
		var bird = Build<CritterBird>("Bird", b => { b.startleTrigger = b.transform; b.gameObject.AddComponent<MeshRenderer>().isVisible = true; });
		Build<CritterStartle>("Startle", s => s.critter = bird).SendMessage("OnTriggerEnter", Player());
		Engine.Run(0.5f);
		// Startled, the bird climbs above 1 within half a second.
		Assert.True(bird.transform.position.y > 1f);
		bird.renderer.isVisible = false;
		Frames(1);
		// Once out of view it goes inactive.
		Assert.Equal(CritterBase.State.Inactive, bird.state);
	}

	[Fact]
	public void ALandingBirdStopsOnTheGroundAndGoesIdle()
	{
		// A fixed seed makes the bird's random choices repeat on every run.
		UnityEngine.Random.seed = 1;
		var bird = Build<CritterBirdLaning>("Bird", b => { b.startleTrigger = b.transform; b.startleVelocity = new Vector3(1f, 2f, 0f); });
		Build<CritterStartle>("Startle", s => s.critter = bird).SendMessage("OnTriggerEnter", Player());
		Engine.Run(2f);
		// It has fallen below its start point after 2 s.
		Assert.True(bird.transform.position.y < 0f);
		bird.SendMessage("OnTriggerEnter", new GameObject("Ground") { tag = "Ground" }.AddComponent<BoxCollider>());
		Vector3 landed = bird.transform.position;
		Frames(5);
		Assert.Equal(CritterBase.State.Idle, bird.state);
		// Touching ground makes it idle and stops it where it landed.
		Assert.Equal(landed, bird.transform.position);
	}

	[Fact]
	public void DoorFillsWhileUpIsHeldThenMovesThePlayer()
	{
		Build<InputSetup>("Input");
		SpawnPool effects = Pool("Effect", "switchDeathBall");
		Transform player = Player().transform, exit = Node(10), bar = Node(0);
		var door = Build<Door>("Door", d => { d.effectLocation = d.transform; d.moveTo = exit; d.enterProgressBar = bar.gameObject; });
		door.SendMessage("OnTriggerEnter", player.collider);
		Input.Press(KeyCode.UpArrow);
		Engine.Run(0.25f);
		// Holding Up fills the bar in about 0.5 s, so it is half full at 0.25 s.
		Assert.InRange(bar.localScale.x, 0.45f, 0.55f);
		Engine.Run(0.3f);
		Assert.Single(Spawned(effects, "switchDeathBall"));
		// The effect spawns when the bar is full, but the player only moves after a short delay.
		Assert.Equal(0f, player.position.x);
		Engine.Run(0.2f);
		Assert.Equal(exit.position, player.position);
		// The door can be used again.
		player.position = Vector3.zero;
		door.SendMessage("OnTriggerExit", player.collider);
		// Leaving and re-entering lets a second full hold move the player again.
		door.SendMessage("OnTriggerEnter", player.collider);
		Engine.Run(0.75f);
		Assert.Equal(exit.position, player.position);
	}

	[Fact]
	public void SignOpensItsPanelWhenUpIsPressedAndClosesWhenLeft()
	{
		Build<InputSetup>("Input");
		Collider player = Player();
		var panel = Build<MoveTo>("PanelSign", m => { m.gameObject.AddComponent<UIPanel>(); m.startPosition = m.transform.localPosition = new Vector3(0, -300, 0); });
		UILabel text = Build<UILabel>("SignText");
		Build<UILabel>("SignName");
		GameObject read = new GameObject("read");
		var sign = Build<ReadSign>("Sign", s => { s.readSprite = read; s.setText = "A [STYLE]note"; });
		sign.SendMessage("OnTriggerEnter", player);
		Input.Press(KeyCode.UpArrow);
		Engine.Run(1f);
		// The sign's [STYLE] marker is swapped for the tag shown in the text.
		Assert.Equal("A [085d7e]note", text.text);
		// The panel slides up from -300 to 0.
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		sign.SendMessage("OnTriggerExit", player);
		Engine.Run(1f);
		Assert.Equal(panel.startPosition, panel.transform.localPosition);
		// Leaving slides the panel back down and hides the read sprite.
		Assert.False(read.activeSelf);
	}
}
