using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The world: platforms, cannons and bullets, enemies, bosses, critters, doors and signs.</summary>
public class Issue9Tests : Scene
{
	public Issue9Tests()
	{
		SaveLoad.NewData();
		Rates(1f);
		PoolManager.Pools.Clear();
		ItemManager.enemies = new List<EnemyBase>();
		PlayerBase.state = PlayerBase.State.Ground;
	}

	// The loaded styles' rates, as StyleManager applies them.
	static void Rates(float rate)
	{
		StyleManager.enemyMovementRates = StyleManager.platformMovementRates = StyleManager.enemyFireRates = StyleManager.playerFallRates =
			StyleManager.itemDropRates = StyleManager.expRates = StyleManager.ammoCostRates = Enumerable.Repeat(rate, 100).ToArray();
		StyleManager.currentStyle = 0;
		StyleManager.worldTimeScale = 1f;
		StyleManager.SetStyleModifiers();
	}

	// A pool with blank placeholder prefabs of these names.
	static SpawnPool Pool(string name, params string[] prefabs)
	{
		SpawnPool pool = Build<SpawnPool>(name);
		foreach (string p in prefabs) Prefab(pool, p);
		return pool;
	}

	static GameObject Prefab(SpawnPool pool, string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		pool.prefabs[name] = go.transform;
		return go;
	}

	static int Spawned(SpawnPool pool, string name)
	{
		return pool.GetComponentsInChildren<Transform>().Count(t => t.name == name);
	}

	static Collider Tagged(string tag, Transform parent = null)
	{
		BoxCollider c = new GameObject(tag).AddComponent<BoxCollider>();
		c.tag = tag;
		if (parent != null) c.transform.parent = parent;
		return c;
	}

	// The active character, as CharacterManager's level reset leaves it.
	static Collider Player()
	{
		Collider c = Tagged("Player");
		PlayerSwitch player = c.gameObject.AddComponent<PlayerSwitch>();
		CharacterManager.currentCharacterId = 1;
		CharacterManager.chesters = new Dictionary<int, PlayerSwitch> { { 1, player } };
		return c;
	}

	static Transform Node(float x)
	{
		Transform t = new GameObject("node").transform;
		t.position = new Vector3(x, 0, 0);
		return t;
	}

	[Fact]
	public void PlatformPingPongsAcrossItsNodesCarryingThePlayer()
	{
		Transform player = Player().transform;
		PlatformMove platform = Build<PlatformMove>("Platform", p => { p.nodes = new[] { Node(0), Node(4), Node(8) }; p.speed = 5f; });
		platform.SendMessage("OnTriggerEnter", player.collider);
		Engine.Run(1.2f);
		Assert.InRange(platform.transform.position.x, 5.9f, 6.1f);
		Assert.Equal(platform.transform.position.x - 0.1f, player.position.x, 3);
		Engine.Run(1.2f);
		// Turned within a unit of the last node, back down toward the first.
		Assert.InRange(platform.transform.position.x, 2f, 2.3f);
		Assert.Equal(platform.transform.position.x - 0.1f, player.position.x, 3);
		platform.SendMessage("OnTriggerExit", player.collider);
		float left = player.position.x;
		Engine.Run(0.2f);
		Assert.InRange(platform.transform.position.x, 1f, 1.4f);
		Assert.Equal(left, player.position.x);
	}

	[Fact]
	public void VanishingPlatformsCycleOnlyWhileThePlayerIsInTheirZone()
	{
		Collider player = Player();
		PlatformVanish platform = Build<PlatformVanish>("Vanish", p => { p.gameObject.AddComponent<tk2dSprite>(); p.gameObject.AddComponent<BoxCollider>(); });
		VanishingPlatformController controller = Build<VanishingPlatformController>("Controller", c => c.platforms = new[] { platform });
		PlatformTriggerZone zone = Build<PlatformTriggerZone>("Zone", z => z.platformController = controller);
		Engine.Run(1f);
		Assert.Equal(0, platform.GetComponent<tk2dSprite>().spriteId);
		zone.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.5f);
		Assert.True(platform.collider.enabled);
		Engine.Run(1f);
		Assert.False(platform.collider.enabled);
		Assert.Equal(16, platform.GetComponent<tk2dSprite>().spriteId);
		zone.SendMessage("OnTriggerExit", player);
		Engine.Run(2f);
		Assert.False(platform.collider.enabled);
	}

	[Theory]
	[InlineData(1f, 2)]
	[InlineData(2f, 4)]
	public void TimedCannonFiresAtTheStyleFireRate(float rate, int shots)
	{
		Rates(rate);
		SpawnPool bullets = Pool("Bullet", "shot"), effects = Pool("Effect", "flash");
		CannonTimed cannon = Build<CannonTimed>("Cannon", c =>
		{
			c.delays = new[] { 1f };
			c.bulletName = "shot"; c.effectName = "flash"; c.fireAnimation = "fire";
			c.fireLocation = c.effectLocation = c.transform;
			c.sprite = c.gameObject.AddComponent<tk2dAnimatedSprite>();
		});
		Engine.Run(0.1f);
		int before = Spawned(bullets, "shot");
		Engine.Run(2f);
		Assert.Equal(shots, Spawned(bullets, "shot") - before);
		Assert.Equal(shots + before, Spawned(effects, "flash"));
		Assert.True(cannon.sprite.IsPlaying("fire"));
	}

	[Fact]
	public void ShockwaveBulletFreezesIntoABlinkingPlatformAndTurnsBack()
	{
		SpawnPool bullets = Pool("Bullet");
		GameObject ice = Prefab(bullets, "ice");
		BulletPlatform bullet = ice.AddComponent<BulletPlatform>();
		bullet.speed = new Vector3(2, 0, 0);
		bullet.destructTimer = ice.AddComponent<SelfDestruct>();
		bullet.goBullet = new GameObject("bullet");
		bullet.goBullet.transform.parent = ice.transform;
		bullet.platformBlink = new GameObject("platform").AddComponent<BlinkSprite>();
		bullet.platformBlink.sprite = bullet.platformBlink.gameObject.AddComponent<tk2dSprite>();
		bullet.goPlatform = bullet.platformBlink.gameObject;
		bullet.goPlatform.transform.parent = ice.transform;
		GameObject shot = Prefab(bullets, "playerShot");
		shot.AddComponent<SelfDestruct>().destructEffect = "";
		Tagged("PlayerBullet", shot.transform);
		CannonPlain cannon = Build<CannonPlain>("Cannon", c => { c.bulletName = "ice"; c.effectName = ""; c.fireLocation = c.transform; });
		Build<LandShockwave>("Boss", l => l.cannonPlain = cannon).SendMessage("Landed");

		bullet = bullets.GetComponentInChildren<BulletPlatform>();
		Engine.Run(0.5f);
		Assert.InRange(bullet.transform.position.x, 0.9f, 1.1f);
		Transform hit = bullets.Spawn(bullets.prefabs["playerShot"], Vector3.zero, Quaternion.identity);
		bullet.SendMessage("OnTriggerEnter", hit.GetComponentInChildren<Collider>());
		Assert.True(bullet.goPlatform.activeSelf);
		Assert.False(bullet.goBullet.activeSelf);
		Assert.False(hit.gameObject.activeSelf);
		Engine.Run(2.5f);
		Assert.InRange(bullet.transform.position.x, 0.9f, 1.1f);
		Assert.True(bullet.platformBlink.blinking);
		Engine.Run(0.5f);
		Assert.False(bullet.goPlatform.activeSelf);
		Assert.True(bullet.goBullet.activeSelf);
		Engine.Run(0.5f);
		Assert.InRange(bullet.transform.position.x, 1.9f, 2.1f);
	}

	EnemyWalk Enemy()
	{
		return Build<EnemyWalk>("Enemy", e =>
		{
			e.tag = "Enemy";
			e.turning = true;
			e.gameObject.AddComponent<BoxCollider>();
			e.gameObject.AddComponent<Rigidbody>();
			e.gameObject.AddComponent<tk2dAnimatedSprite>();
			Life life = e.gameObject.AddComponent<Life>();
			life.lifeMax = life.lifeCurrent = 2;
			life.effectPoint = e.transform;
			life.deactivateWhenKilled = e.gameObject;
			life.sprite = e.gameObject.GetComponent<tk2dAnimatedSprite>();
		});
	}

	[Fact]
	public void EnemyTurnsAtABarrierThenIsShotToDeath()
	{
		SpawnPool effects = Pool("Effect", "explosion", "hit1"), bullets = Pool("Bullet");
		EnemyCollision shot = Prefab(bullets, "shot").AddComponent<EnemyCollision>();
		shot.damageTag = "Enemy"; shot.baseDamage = 1; shot.damageEffect = ""; shot.goDespawn = shot.transform;
		EnemyWalk enemy = Enemy();
		Engine.Run(1f);
		Assert.Equal(-2f, enemy.transform.position.x, 1);
		enemy.SendMessage("OnTriggerEnter", Tagged("EnemyBarrier"));
		Engine.Run(1f);
		Assert.Equal(0f, enemy.transform.position.x, 1);
		Assert.True(enemy.sprite.flippedX);

		for (int i = 0; i < 3; i++)
		{
			// The second shot comes within the invincibility after the first hit and is absorbed.
			bullets.Spawn(bullets.prefabs["shot"], Vector3.zero, Quaternion.identity).SendMessage("OnTriggerEnter", enemy.collider);
			Engine.Run(i == 0 ? 0.5f : 0.6f);
			Assert.Equal(i == 2, !enemy.gameObject.activeSelf);
		}
		Assert.Equal(1, Spawned(effects, "hit1"));
		Assert.Equal(2, Spawned(effects, "explosion"));
		Assert.Empty(bullets.GetComponentsInChildren<EnemyCollision>());
	}

	[Fact]
	public void LevelResetPutsEveryEnemyBackAtItsStart()
	{
		ItemManager items = Build<ItemManager>("_ItemManager");
		EnemyWalk enemy = Enemy();
		Engine.Run(1f);
		items.SendMessage("ResetLevel");
		Assert.Equal(Vector3.zero, enemy.transform.position);
	}

	[Fact]
	public void OrganBossWakesAHandAtItsOrganCount()
	{
		Pool("Effect", "explosion");
		BossControllerOrgan boss = Build<BossControllerOrgan>("Boss");
		GameObject hand = new GameObject("Hand");
		hand.SetActive(false);
		boss.lstHands.Add(Build<EnemyBossHand>("HandControl", h => { h.organsToActivate = 2; h.hand = hand; }));
		for (int i = 0; i < 2; i++)
		{
			Assert.False(hand.activeSelf);
			LifeEnemyOrgan organ = Build<LifeEnemyOrgan>("Organ", o => { o.bossController = boss; o.lifeMax = o.lifeCurrent = 1; o.effectPoint = o.transform; o.deactivateWhenKilled = o.gameObject; });
			organ.SendMessage("CheckHit", new Vector2(1, 0));
			Assert.False(organ.gameObject.activeSelf);
		}
		Assert.True(hand.activeSelf);
		Assert.Equal(2, boss.organsKilled);
	}

	[Fact]
	public void DoorBossOpensItsDoorsInTurnAtThePlatformRate()
	{
		Rates(2f);
		MechanicalDoor[] doors = new MechanicalDoor[2];
		for (int i = 0; i < 2; i++)
			doors[i] = Build<MechanicalDoor>("Door", d => { d.goOpen = new GameObject("open"); d.goClosed = new GameObject("closed"); });
		Build<BossControllerDoors>("Boss", b => { b.doors = doors; b.onTime = 1f; b.timeToNext = 2f; });
		Frames(1);
		Assert.True(doors[0].goOpen.activeSelf && !doors[0].goClosed.activeSelf && !doors[1].open);
		Engine.Run(0.6f);
		Assert.True(!doors[0].open && doors[0].goClosed.activeSelf && !doors[1].open);
		Engine.Run(0.5f);
		Assert.True(!doors[0].open && doors[1].open);
		Engine.Run(1f);
		Assert.True(doors[0].open && !doors[1].open);
	}

	[Fact]
	public void StartledBirdFliesOffAndHidesOutOfView()
	{
		Collider player = Player();
		CritterBird bird = Build<CritterBird>("Bird", b => { b.startleTrigger = b.transform; b.gameObject.AddComponent<MeshRenderer>().isVisible = true; });
		Build<CritterStartle>("Startle", s => s.critter = bird).SendMessage("OnTriggerEnter", player);
		Engine.Run(0.5f);
		Assert.Equal(CritterBase.State.Move, bird.state);
		Assert.True(bird.transform.position.y > 1f);
		bird.renderer.isVisible = false;
		Frames(1);
		Assert.Equal(CritterBase.State.Inactive, bird.state);
		Assert.False(bird.renderer.enabled);
	}

	[Fact]
	public void DoorFillsWhileUpIsHeldThenMovesThePlayer()
	{
		Build<InputSetup>("Input");
		SpawnPool effects = Pool("Effect", "switchDeathBall");
		Transform player = Player().transform, exit = Node(10);
		GameObject bar = new GameObject("Bar");
		Door door = Build<Door>("Door", d => { d.effectLocation = d.transform; d.moveTo = exit; d.enterProgressBar = bar; });
		door.SendMessage("OnTriggerEnter", player.collider);
		Input.Press(KeyCode.UpArrow);
		Engine.Run(0.3f);
		Input.Release(KeyCode.UpArrow);
		Engine.Run(0.2f);
		// Released, the bar drains at half the rate it fills.
		Assert.InRange(bar.transform.localScale.x, 0.38f, 0.42f);
		Input.Press(KeyCode.UpArrow);
		Engine.Run(0.35f);
		Assert.Equal(1, Spawned(effects, "switchDeathBall"));
		Assert.Equal(0f, player.position.x);
		Engine.Run(0.2f);
		Assert.Equal(exit.position, player.position);
	}

	[Fact]
	public void SignOpensItsPanelWhenUpIsPressedAndClosesWhenLeft()
	{
		Build<InputSetup>("Input");
		Collider player = Player();
		MoveTo panel = Build<MoveTo>("PanelSign", m => { m.gameObject.AddComponent<UIPanel>(); m.startPosition = m.transform.localPosition = new Vector3(0, -300, 0); });
		UILabel text = Build<UILabel>("SignText"), name = Build<UILabel>("SignName");
		GameObject read = new GameObject("read");
		ReadSign sign = Build<ReadSign>("Sign", s => { s.readSprite = read; s.setText = "A [STYLE]note"; s.setName = "Mole"; });
		sign.SendMessage("OnTriggerEnter", player);
		Input.Press(KeyCode.UpArrow);
		Engine.Run(1f);
		Assert.Equal("A [085d7e]note", text.text);
		Assert.Equal("Mole", name.text);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		sign.SendMessage("OnTriggerExit", player);
		Engine.Run(1f);
		Assert.Equal(panel.startPosition, panel.transform.localPosition);
		Assert.False(read.activeSelf);
	}
}
