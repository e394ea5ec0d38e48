/*
 * Drives a party of characters through switching, unlocking, damage, death and continuing,
 * checkpoints and experience. Party builds the scene the characters reach for: input, a start
 * point at (5,1,0), an Effect pool whose switch effects hold ActivateCharacter children, cameras,
 * style, blackout and effect managers, a hidden bestiary with one Chester entry per id, and a
 * LifeManager with a hidden death menu. It then builds one PlayerSwitch per id under the
 * CharacterManager, broadcasts ResetLevel and runs two frames. The constructor resets the static
 * state these classes share, and Tap, Touch and Hit send key presses, item pickups and 4-damage
 * hits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The party in a level: _CharacterManager, its characters and what they reach for.</summary>
public class PartyTests : Scene
{
	/// <summary>
	/// Set by Party so cases can reach the manager, the life manager and the death menu afterwards.
	/// </summary>
	CharacterManager manager;
	LifeManager lifeManager;
	GameObject deathMenu;

	/// <summary>
	/// Lives start at 3, which is why the party wipe below leaves 2.
	/// </summary>
	public PartyTests()
	{
		SaveLoad.NewData();
		SaveData.current.levelDataManager.levelType = LevelDataManager.LevelType.level;
		LevelData.requiredCharacters.Clear();
		CharacterManager.spawnLocation = CharacterManager.miniCheckpointLocation = Vector3.zero;
		CharacterManager.spawnScene = "NULL";
		CharacterManager.justSwitched = CharacterManager.respawnInvincible = LifeManager.stateDead = PauseGame.paused = false;
		EffectManager.deathAnimating = false;
		PlayerBase.state = PlayerBase.State.Air;
		LifeManager.lives = 3;
		AlertManager.giantAlertBox = null;
		PlayerSwitch.lastCharacterGround = null;
		PlayerSwitch.showLifebar = true;
		PlayerMovement.velocity = Vector3.zero;
		StyleManager.worldTimeScale = 1f;
		ItemManager.pickedUpItems.Clear();
		LevelData.levelId = 0;
		UICamera.selectedObject = null;
	}

	PlayerSwitch[] Party(params int[] ids)
	{
		Build<InputSetup>("_Input");
		// The point characters return to on continue and on restart.
		new GameObject("StartPoint").transform.position = new Vector3(5, 1, 0);
		Build<PanelFade>("Panel_GiantAlert", p => p.panel = p.gameObject.AddComponent<UIPanel>());
		Build<UILabel>("Label_GiantAlert");
		SpawnPool pool = Build<SpawnPool>("Effect");
		foreach (string name in new[] { "switchDeathBall", "switchFlameBall", "heal", "explosion", "hit4" })
		{
			GameObject prefab = new GameObject(name);
			prefab.SetActive(false);
			// Each switch effect carries two ActivateCharacter children, one set to deactivate.
			if (name.StartsWith("switch"))
			{
				Build<ActivateCharacter>("Old", a => a.deactivate = true, prefab.transform);
				Build<ActivateCharacter>("New", null, prefab.transform);
			}
			pool.prefabs[name] = prefab.transform;
		}
		Camera cam = Build<Camera>("Main Camera", c =>
		{
			c.tag = "MainCamera";
			SmoothCamera2D smooth = c.gameObject.AddComponent<SmoothCamera2D>();
			smooth.point1 = new GameObject("p1");
			smooth.point2 = new GameObject("p2");
			smooth.point2.transform.position = Vector3.up;
			smooth.moveTo = c.gameObject;
			c.gameObject.AddComponent<FollowPlayer>();
			c.gameObject.AddComponent<AmplifyColorEffect>();
			c.gameObject.AddComponent<ImageRefractionEffect>();
		});
		foreach (Camera c in new[] { cam, Build<Camera>("Background Camera") })
		{
			c.gameObject.AddComponent<LerpFOV>().camera = c;
			c.gameObject.AddComponent<LerpRotation>().target = c.gameObject;
		}
		Build<CameraShake>("CameraContainer");
		Build<SlowTime>("_StyleManager", s => s.colorEffect = s.gameObject.AddComponent<ColorCorrectionCurves>());
		Build<Blackout>("Blackout", b => b.setBlackoutPanel = b.gameObject.AddComponent<UIPanel>());
		Build<EffectManager>("_EffectManager");
		GameObject bestiary = new GameObject("Bestiary");
		bestiary.SetActive(false);
		Bestiary.bestiaryEntries = bestiary.AddComponent<BestiaryEntries>();
		// Monster and other lists are empty; Chester entries follow the party ids, so
		// per-character deaths can be counted.
		Bestiary.bestiaryEntries.monsterEntries = Bestiary.bestiaryEntries.otherEntries = new BestiaryEntry[0];
		Bestiary.bestiaryEntries.chesterEntries = ids.Select(id => { BestiaryEntry e = bestiary.AddComponent<BestiaryEntry>(); e.entryId = id; return e; }).ToArray();
		deathMenu = new GameObject("DeathMenu");
		deathMenu.SetActive(false);
		lifeManager = Build<LifeManager>("_LifeManager", l => l.deathMenu = deathMenu);
		manager = Build<CharacterManager>("_CharacterManager", m =>
		{
			// The life manager is linked to the manager before the characters that refer to it are
			// built.
			lifeManager.characterManager = m;
			m.audioListener = Build<AttachToPlayer>("AudioListener", null, m.transform);
			m.setCharacters = ids.Select(id => Build<PlayerSwitch>("Chester" + id, s =>
			{
				s.tag = "Player";
				s.characterId = id;
				s.characterGround = new GameObject("Ground").transform;
				s.characterGround.parent = s.transform;
				s.characterController = s.gameObject.AddComponent<CharacterController>();
				// The life panel's end position is Vector3.up, the local position checked while
				// its character is active.
				s.lifePanel = Build<MoveTo>("LifePanel" + id, p => p.endPosition = Vector3.up);
				GameObject panel = s.lifePanel.gameObject;
				LifePlayer life = s.gameObject.AddComponent<LifePlayer>();
				life.playerSwitch = s;
				life.lifeManager = lifeManager;
				life.sprite = s.gameObject.AddComponent<tk2dAnimatedSprite>();
				life.effectPoint = s.transform;
				life.playerLifebar = panel.AddComponent<PlayerLifebar>();
				life.playerLifebar.lifeSlider = panel.AddComponent<UISlider>();
				PlayerAnimation anim = s.gameObject.AddComponent<PlayerAnimation>();
				anim.sprite = life.sprite;
				anim.cameraTracker = s.gameObject.AddComponent<CameraTracker>();
				PlayerExp exp = s.gameObject.AddComponent<PlayerExp>();
				exp.xpBar = panel.AddComponent<UISlider>();
				exp.levelLabel = panel.AddComponent<UILabel>();
			}, m.transform)).ToArray();
		});
		// ResetLevel and two frames settle the party before it is returned.
		manager.BroadcastMessage("ResetLevel");
		Frames(2);
		return manager.setCharacters;
	}

	[Fact]
	public void SwitchesForwardAndBackSkippingAnUnavailableCharacter()
	{
		SaveData.current.activeCharacters = new[] { 1, 3, 0 };
		LevelData.requiredCharacters.Add(2);
		PlayerSwitch[] party = Party(1, 2, 3);
		party[0].transform.position = new Vector3(7, 1, 0);
		party[0].GetComponent<PlayerAnimation>().Flip();
		// From 1, S moves forward past 2 to 3; the new character takes the old one's position and
		// facing.
		Tap("S");
		Assert.Equal(3, CharacterManager.currentCharacterId);
		Assert.False(party[0].gameObject.activeSelf);
		Assert.True(party[2].gameObject.activeSelf);
		Assert.Equal(new Vector3(7, 1, 0), party[2].transform.position);
		Assert.True(party[2].GetComponent<PlayerAnimation>().IsFlipped());
		Frames(1);
		// A second S one frame later leaves 3 active.
		Tap("S");
		Assert.Equal(3, CharacterManager.currentCharacterId);
		// After half a second the audio listener sits on 3's ground point, and only 3's life panel
		// has moved up.
		Engine.Run(0.5f);
		Assert.Equal(party[2].characterGround.position, manager.audioListener.transform.position);
		Assert.Equal(Vector3.up, party[2].lifePanel.transform.localPosition);
		Assert.Equal(Vector3.zero, party[0].lifePanel.transform.localPosition);
		// Switching back with A carries 3's velocity over to 1, along with its position.
		party[2].characterController.velocity = Vector3.right;
		Tap("A");
		Assert.Equal(1, CharacterManager.currentCharacterId);
		Assert.Equal(Vector3.right, PlayerMovement.velocity);
		Assert.Equal(party[2].transform.position, party[0].transform.position);
		Assert.True(party[0].gameObject.activeSelf);
		Assert.Empty(Debug.errors);
	}

	/// <summary>
	/// Holds the key for exactly one frame.
	/// </summary>
	void Tap(string key)
	{
		Input.Press(key);
		Frames(1);
		Input.Release(key);
	}

	LifePlayer Life(PlayerSwitch character)
	{
		return character.GetComponent<LifePlayer>();
	}

	[Fact]
	public void UnlockingACharacterEquipsHealsAndSwitchesToIt()
	{
		LevelData.requiredCharacters.AddRange(new[] { 2, 10 });
		PlayerSwitch[] party = Party(1, 2, 10);
		// Character 2 at life 1 is healed to 10 by its own unlock.
		Life(party[1]).lifeCurrent = 1;
		Item unlock = Touch<ItemUnlockCharacter>(party[0], i => i.characterId = 2);
		Assert.Equal(2, CharacterManager.currentCharacterId);
		Assert.Equal(10, Life(party[1]).lifeCurrent);
		Assert.Contains(2, SaveData.current.unlockedCharacters);
		Assert.False(unlock.transform.parent.gameObject.activeSelf);

		// With ships 1 and 2 already collected on level 3, a ship picked up by 2 switches to 10
		// and makes it available.
		SaveData.current.shipsCollected.AddRange(new[] { 1, 2 });
		LevelData.levelId = 3;
		Touch<ItemCollectable>(party[1], i => i.itemType = ItemCollectable.ItemType.Ship);
		Assert.Equal(10, CharacterManager.currentCharacterId);
		Assert.True(party[2].Available());
		Assert.Empty(Debug.errors);
	}

	T Touch<T>(PlayerSwitch by, System.Action<T> setUp) where T : Item
	{
		// landed is true so the pickup takes effect at once; the character's controller serves as
		// the touching collider.
		T item = Build<T>("Item", i => { i.pooled = false; i.landed = true; i.pickupEffect = "heal"; setUp(i); }, new GameObject("Holder").transform);
		item.SendMessage("OnTriggerEnter", by.characterController);
		return item;
	}

	void Hit(PlayerSwitch character)
	{
		// A new 4-damage hazard each call; destroyOnHit is false.
		Build<EnemyCollision>("Hazard", e => { e.baseDamage = 4; e.destroyOnHit = false; }).SendMessage("OnTriggerEnter", character.characterController);
	}

	[Fact]
	public void DyingSwitchesToTheNextCharacterThenThePartyDiesAndContinues()
	{
		SaveData.current.activeCharacters = new[] { 1, 2, 0 };
		PlayerSwitch[] party = Party(1, 2);
		UILabel livesLabel = Build<SetNumberLives>("Lives", l => l.gameObject.AddComponent<UILabel>(), deathMenu.transform).GetComponent<UILabel>();
		ButtonContinue cont = Build<ButtonContinue>("Continue", b => b.toHide = deathMenu, deathMenu.transform);
		cont.gameObject.AddComponent<UIButton>();
		Build<OpenMenuAtDeath>("Open", o => { o.button = "Jump"; o.pauseGame = true; o.select = cont.GetComponent<UIButton>(); }, deathMenu.transform);
		// The second hit lands too soon to count: life is 10 − 4 = 6 and the slider shows 6/10.
		Hit(party[0]);
		Hit(party[0]);
		Assert.Equal(6, Life(party[0]).lifeCurrent);
		Assert.Equal(0.6f, party[0].lifePanel.GetComponent<UISlider>().sliderValue, 3);
		// The sprite flashes red after the hit and is white again 1.1 seconds later.
		Frames(4);
		Assert.Equal(Color.red, Life(party[0]).sprite.color);
		Engine.Run(1.1f);
		Assert.Equal(Color.white, Life(party[0]).sprite.color);
		// One hit takes 6 to 2, then another after 1.1 seconds takes it to −2: character 1 dies, 2
		// takes over and entry 1 records a death.
		Hit(party[0]);
		Engine.Run(1.1f);
		Hit(party[0]);
		Assert.Equal(2, CharacterManager.currentCharacterId);
		Assert.False(party[0].alive || party[0].gameObject.activeSelf);
		Assert.True(party[1].gameObject.activeSelf);
		Assert.Equal(1, Bestiary.bestiaryEntries.chesterEntries[0].statTrackerDeaths);

		// Three spaced hits take 2 from 10 to −2, killing the whole party: lives drop to 2 and the
		// death animation starts.
		for (int i = 0; i < 3; i++) { Hit(party[1]); Engine.Run(1.1f); }
		Assert.True(LifeManager.stateDead);
		Assert.Equal(2, LifeManager.lives);
		Assert.True(EffectManager.deathAnimating);
		// A hit during the death animation leaves life at −2.
		Hit(party[1]);
		Assert.Equal(-2, Life(party[1]).lifeCurrent);
		Engine.Run(2.5f);
		Assert.True(deathMenu.activeSelf);
		Assert.Equal("2", livesLabel.text);
		// The Space tap opens the menu with the game paused and the continue button selected.
		Tap("Space");
		Assert.Equal(0f, Time.timeScale);
		Assert.Same(cont.gameObject, UICamera.selectedObject);

		// Continue unpauses, revives both and puts 2 at full life at the start point; three
		// seconds later time scale, colour, refraction and blackout are back to normal.
		cont.SendMessage("OnClick");
		Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(deathMenu.activeSelf || LifeManager.stateDead);
		Assert.True(party[0].alive && party[1].alive && party[1].gameObject.activeSelf);
		Assert.Equal(10, Life(party[1]).lifeCurrent);
		Assert.Equal(new Vector3(5, 1, 0), party[1].transform.position);
		Engine.Run(3f);
		ColorCorrectionCurves colour = GameObject.Find("_StyleManager").GetComponent<ColorCorrectionCurves>();
		Assert.Equal(1f, StyleManager.worldTimeScale);
		Assert.Equal(1f, colour.saturation);
		Assert.False(colour.enabled || Camera.main.GetComponent<ImageRefractionEffect>().enabled);
		Assert.Equal(0f, Blackout.blackoutPanel.alpha, 3);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AFullCheckpointBecomesTheRespawnPointAndHeals()
	{
		PlayerSwitch[] party = Party(1);
		Application.loadedLevelName = "level1";
		ItemCheckpoint checkpoint = Build<ItemCheckpoint>("Checkpoint", c => c.gameObject.AddComponent<MeshRenderer>());
		checkpoint.transform.position = new Vector3(20, 3, 0);
		Frames(1);
		// A checkpoint not yet reached shows red.
		Assert.Equal(Color.red, checkpoint.renderer.material.color);
		Life(party[0]).lifeCurrent = 2;
		// Touching it heals 2 to 10 and turns it green.
		checkpoint.SendMessage("OnTriggerEnter", party[0].characterController);
		Assert.Equal(10, Life(party[0]).lifeCurrent);
		Assert.Equal(Color.green, checkpoint.renderer.material.color);
		party[0].transform.position = new Vector3(30, 1, 0);
		// Retry moves the character back to the checkpoint at (20,3,0), and it still exists a
		// frame later.
		Build<ButtonCheckpoint>("Retry").SendMessage("OnClick");
		Assert.Equal(new Vector3(20, 3, 0), party[0].transform.position);
		Frames(1);
		Assert.True(party[0]);
		// Restart from "level1b" first moves the character to the start point; a frame later
		// "level1" is loaded and the old character no longer exists.
		Application.loadedLevelName = "level1b";
		Build<ButtonCheckpoint>("Restart", b => b.restartLevel = true).SendMessage("OnClick");
		Assert.Equal(new Vector3(5, 1, 0), party[0].transform.position);
		Frames(1);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.False(party[0]);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AFallAfterAMiniCheckpointBringsTheNextCharacterThere()
	{
		SaveData.current.activeCharacters = new[] { 1, 2, 0 };
		PlayerSwitch[] party = Party(1, 2);
		ItemCheckpoint mini = Build<ItemCheckpoint>("Mini", c => c.checkpointType = ItemCheckpoint.CheckpointType.mini);
		mini.transform.position = new Vector3(9, 2, 0);
		// Hides the lifebar, so a life panel moved in by a switch ends back at zero.
		Build<HideHealth>("HideHealth", h => h.showLifebar = false);
		Frames(1);
		// After the mini checkpoint, a fall by 1 brings 2 in at (9,2,0).
		mini.SendMessage("OnTriggerEnter", party[0].characterController);
		Life(party[0]).Die(true);
		Assert.Equal(2, CharacterManager.currentCharacterId);
		Assert.Equal(new Vector3(9, 2, 0), party[1].transform.position);
		// The first fall by 2 leaves it alive; the next one ends the party.
		Life(party[1]).Die(true);
		Assert.True(party[1].alive);
		Engine.Run(0.5f);
		Assert.Equal(Vector3.zero, party[1].lifePanel.transform.localPosition);
		Life(party[1]).Die(true);
		Assert.True(LifeManager.stateDead);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ExperienceRaisesTheLevelAtTheThreshold()
	{
		PlayerSwitch[] party = Party(1);
		PlayerExp exp = party[0].GetComponent<PlayerExp>();
		// 50 of 75 keeps level 1 with the bar at 50/75.
		CharacterManager.AddExp(50);
		Assert.Equal(1, exp.currentLevel);
		Assert.Equal(50f / 75f, exp.xpBar.sliderValue, 3);
		// 100 total passes 75: level 2 with 100 − 75 = 25 of 175.
		CharacterManager.AddExp(50);
		Assert.Equal(2, exp.currentLevel);
		Assert.Equal("Lv.2", exp.levelLabel.text);
		Assert.Equal(25f / 175f, exp.xpBar.sliderValue, 3);
		// A further 1410 reaches Lv.5 with the bar full.
		foreach (int gain in new[] { 150, 500, 750, 10 }) CharacterManager.AddExp(gain);
		Assert.Equal("Lv.5", exp.levelLabel.text);
		Assert.Equal(1f, exp.xpBar.sliderValue);
	}
}
