/*
 * Drives item pickups, shop purchases and bestiary browsing by building only the objects each case
 * needs, then sending Unity messages such as OnTriggerEnter, OnClick and OnHover straight to
 * components. The constructor resets the shared static state (save data, picked-up items, unlocked
 * entries, drop rate, active life component, selected UI object) that every case reads or writes.
 * Pool and Prefab register named prefabs that spawning code looks up by pool and name, while
 * Placed builds items set directly in the level. Most cases finish by asserting Debug.errors is
 * empty, so anything logged as an error along the way fails them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ItemShopAndBestiaryTests : Scene
{
	/// <summary>
	/// xUnit builds a new instance for each case, so this reset runs before every one of them.
	/// </summary>
	public ItemShopAndBestiaryTests()
	{
		SaveLoad.NewData();
		ItemManager.pickedUpItems.Clear();
		Bestiary.unlockedEntries.Clear();
		// Cases that depend on drops override this, to 100 for the brain and to 0 for the
		// container.
		StyleManager.itemDropRate = 1f;
		CharacterManager.lifeComp = null;
		UICamera.selectedObject = null;
	}

	/// <summary>
	/// Creates a SpawnPool object with the given name and registers an empty prefab for each name;
	/// DontDestroyOnLoad keeps the pool alive across Application.LoadLevel in the stamp case.
	/// </summary>
	static void Pool(string name, params string[] prefabs)
	{
		SpawnPool pool = Build<SpawnPool>(name);
		Object.DontDestroyOnLoad(pool);
		foreach (string prefab in prefabs) Prefab<Transform>(name, prefab);
	}

	// A placeholder prefab kept across loads: an inactive holder whose child carries the component.
	static T Prefab<T>(string pool, string name, Action<T> setUp = null) where T : Component
	{
		GameObject holder = new GameObject(name);
		holder.SetActive(false);
		Object.DontDestroyOnLoad(holder);
		// Registering by name is what lets lookups such as prefabs["shot"] and spawns by prefab
		// name find this holder.
		PoolManager.Pools[pool].prefabs[name] = holder.transform;
		// For Transform the holder itself is the prefab, so nothing is built and null comes back;
		// otherwise the component sits on a child named "Data", which is why cases reach items
		// with GetComponentInChildren or transform.parent.
		return typeof(T) == typeof(Transform) ? null : Build<T>("Data", setUp, holder.transform);
	}

	/// <summary>
	/// A new player object is made for each touch; its collider is what OnTriggerEnter receives.
	/// </summary>
	static Collider Player()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		return player.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Builds the item on a "Data" child of a new holder named after it; pooled is false, and
	/// pickupEffect takes the same name, so the "stamp" effect looked up later is the one this
	/// pickup spawns.
	/// </summary>
	static T Placed<T>(string name, Action<T> setUp) where T : Item
	{
		return Build<T>("Data", i => { i.pooled = false; i.pickupEffect = name; setUp(i); }, new GameObject(name).transform);
	}

	[Fact]
	public void AStampCaughtInTheAirPaysHalfAgainAndALandedOneStaysTakenAfterAReloadUntilAReset()
	{
		// "stamp_catch" should appear only after the second, unlanded catch.
		Pool("Effect", "stamp", "stamp_catch");
		Pool("Item");
		Prefab<ItemStamp>("Item", "stampSmall", s => s.pickupEffect = "stamp");
		// ItemManager is kept across loads so its items list survives the reload below.
		Object.DontDestroyOnLoad(Build<ItemManager>("_DontDestroy"));
		ItemStamp placed = null;
		ItemCollectable cup = null;
		ItemEndLevel cake = null;
		// The lambda assigns the outer variables so the items it builds can be reached after
		// loading.
		Engine.buildScene = level =>
		{
			Build<UILabel>("labelStamps");
			AlertManager.panelLevelComplete = Build<UIPanel>("Complete");
			placed = Placed<ItemStamp>("stamp", s => s.stampValue = 3);
			// Its holder sits at (1,0,0), away from the placed stamp's holder at the origin.
			cup = Placed<ItemCollectable>("stamp", c => { c.sprite = c.gameObject.AddComponent<tk2dSprite>(); c.transform.parent.position = Vector3.right; });
			cake = Placed<ItemEndLevel>("cake", c => { });
		};
		Application.LoadLevel("level1");
		Frames(1);

		// The first drop is marked landed before pickup: the count goes 0 → 1 and no catch effect
		// spawns.
		ItemManager.CreateStamp("stampSmall", new GameObject("Enemy").transform);
		Transform caught = GameObject.Find("stampSmall").transform;
		caught.GetComponentInChildren<ItemStamp>().ItemLanded();
		caught.GetChild(0).SendMessage("OnTriggerEnter", Player());
		Assert.Equal(1, SaveData.current.stamps);
		Assert.Null(GameObject.Find("stamp_catch"));
		// Because the first stamp was despawned, the pool hands back the same holder; picked up
		// without ItemLanded, it takes the count from 1 to 3, spawns "stamp_catch" and is
		// despawned again.
		ItemManager.CreateStamp("stampSmall", new GameObject("Enemy").transform);
		Assert.Same(caught, GameObject.Find("stampSmall").transform);
		caught.GetChild(0).SendMessage("OnTriggerEnter", Player());
		Assert.Equal(3, SaveData.current.stamps);
		Assert.NotNull(GameObject.Find("stamp_catch"));
		Assert.False(PoolManager.Pools["Item"].IsSpawned(caught));

		// Starting from 3, the label reads 6 once both placed items are touched.
		placed.SendMessage("OnTriggerEnter", Player());
		cup.SendMessage("OnTriggerEnter", Player());
		Assert.Equal("6", GameObject.Find("labelStamps").GetComponent<UILabel>().text);
		Assert.NotNull(GameObject.Find("stamp"));
		// Picked-up placed items are deactivated, not destroyed, which is what lets ResetLevel
		// bring them back.
		Assert.False(placed.transform.parent.gameObject.activeSelf);

		// After the reload the picked-up items are still inactive, while the untouched cake is
		// registered in ItemManager.items.
		Application.LoadLevel("level1");
		Frames(1);
		Assert.False(placed.transform.parent.gameObject.activeSelf);
		Assert.False(cup.transform.parent.gameObject.activeSelf);
		Assert.Contains(cake, ItemManager.items);
		BroadcastAll.Broadcast("ResetLevel");
		Assert.True(placed.transform.parent.gameObject.activeSelf);
		Assert.True(cup.transform.parent.gameObject.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AnItemDisabledBeforeItsSpinChangesKeepsItsSpin()
	{
		// Speed before any adjustment, expected back whenever the adjuster is switched off.
		ItemRotateBob bob = Build<ItemRotateBob>("Bob");
		float speed = bob.speed;
		AdjustItemRotateBob adjust = Build<AdjustItemRotateBob>("Adjust", a => { a.itemRotateBob = bob; a.setSpeed = 400f; a.setLoopLength = 1f; });
		// One frame runs before disabling, so no adjustment takes hold: speed stays at its
		// original value.
		Frames(1);
		adjust.gameObject.SetActive(false);
		Assert.Equal(speed, bob.speed);
		adjust.gameObject.SetActive(true);
		// After 0.6 seconds the speed has reached the target of 400; disabling then restores the
		// original.
		Engine.Run(0.6f);
		Assert.Equal(400f, bob.speed);
		adjust.gameObject.SetActive(false);
		Assert.Equal(speed, bob.speed);
	}

	/// <summary>
	/// Worked cases: health adds strength 5 to 3 of 10, giving 8; ammo leaves life at 3.
	/// </summary>
	[Theory]
	[InlineData(ItemHeal.HealType.health, 8)]
	[InlineData(ItemHeal.HealType.ammo, 3)]
	public void AHealthItemHealsTheActiveCharacterByItsStrength(ItemHeal.HealType type, int life)
	{
		Pool("Effect", "heal");
		UISlider slider = Build<UISlider>("Slider");
		PlayerLifebar bar = Build<PlayerLifebar>("Lifebar", b => b.lifeSlider = slider);
		CharacterManager.lifeComp = Build<LifePlayer>("Chester", l => { l.playerLifebar = bar; l.lifeMax = 10; l.lifeCurrent = 3; });
		ItemHeal heal = Placed<ItemHeal>("heal", h => { h.healType = type; h.strength = 5; });
		// Lands the item first by sending CheckLanding a collision with a Ground-tagged object.
		Build<CheckLanding>("Landing", c => c.item = heal).SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Ground") { tag = "Ground" } });
		heal.SendMessage("OnTriggerEnter", Player());
		Assert.Equal(life, CharacterManager.lifeComp.lifeCurrent);
		Assert.Empty(Debug.errors);
	}

	static BestiaryEntry[] Entries(params int[] ids)
	{
		// For id 7 this yields code name "Name7" and sprite "port7", the strings the browsing
		// assertions compare.
		return ids.Select(id => Build<BestiaryEntry>("Entry" + id, e => { e.entryId = id; e.codeName = "Name" + id; e.spriteName = "port" + id; })).ToArray();
	}

	static BestiaryEntries BestiaryScreen()
	{
		return Build<BestiaryEntries>("Bestiary", b =>
		{
			// Three Chester entries, two monsters and one other; the entry counts show up as
			// "SUBJECT n/3" and "n/2".
			b.chesterEntries = Entries(1, 2, 3);
			b.monsterEntries = Entries(7, 8);
			b.otherEntries = Entries(20);
			// Reflection fills every public Component-typed field with a new component on its own
			// object named after the field, so each label and sprite the screen writes to exists;
			// Bestiary is added after that.
			foreach (FieldInfo f in typeof(BestiaryEntries).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
				f.SetValue(b, new GameObject(f.Name).AddComponent(f.FieldType));
			b.gameObject.AddComponent<Bestiary>();
		});
	}

	[Fact]
	public void ABrainUnlocksItsPageOnceAndItsAlertOpensThePageWhileItShows()
	{
		Pool("Effect", "brain_catch", "brain");
		Pool("Item");
		Prefab<ItemBrain>("Item", "beastBrain", b => b.pickupEffect = "brain");
		BestiaryEntries screen = BestiaryScreen();
		GameObject menu = screen.gameObject;
		menu.SetActive(false);
		UIPanel alert = Build<UIPanel>("Panel_Alert", p => p.gameObject.AddComponent<PanelFade>().panel = p);
		ButtonOpenMenuBestiary open = Build<ButtonOpenMenuBestiary>("Read", b => { b.alertPanel = new[] { alert }; b.bestiaryEntries = screen; b.toShow = menu; }, alert.transform);
		AlertManager.alertBox = alert.GetComponent<PanelFade>();
		AlertManager.targetText = Build<UILabel>("AlertText");
		AlertManager.uiBackground = Build<UISprite>("AlertBackground");

		// A high drop rate and fixed seed keep BrainDrop's random draw the same from run to run.
		StyleManager.itemDropRate = 100f;
		UnityEngine.Random.seed = 8;
		ItemManager.BrainDrop("Blob", 7, new GameObject("Enemy").transform);
		GameObject.Find("beastBrain").GetComponentInChildren<ItemBrain>().SendMessage("OnTriggerEnter", Player());
		Assert.True(Bestiary.unlockedEntries.Contains(7));
		// The name is wrapped in NGUI colour markup, [dee609] to open and [-] to close.
		Assert.Equal("Bestiary page unlocked for [dee609]Blob[-]", AlertManager.targetText.text);
		Assert.Equal(7, open.entryId);

		// For an id already unlocked, a second drop spawns no brain, and a placed brain with that
		// id adds no entry and sets no alert text.
		ItemManager.BrainDrop("Blob", 7, new GameObject("Enemy").transform);
		Assert.Null(GameObject.Find("beastBrain"));
		AlertManager.targetText.text = "";
		ItemBrain placed = Placed<ItemBrain>("brain", b => { });
		placed.SetBrain("Blob", 7);
		placed.SendMessage("OnTriggerEnter", Player());
		Assert.Single(Bestiary.unlockedEntries);
		Assert.Equal("", AlertManager.targetText.text);

		// While the alert shows, the click opens the menu at entry 7; after 4.5 seconds the same
		// click leaves it closed.
		open.SendMessage("OnClick");
		Assert.True(menu.activeSelf);
		Assert.Equal("Name7", screen.codename.text);
		menu.SetActive(false);
		Engine.Run(4.5f);
		open.SendMessage("OnClick");
		Assert.False(menu.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AContainerShotBlinksCountsOneHitAtATimeAndBreaksIntoStamps()
	{
		Pool("Effect", "hit", "boom");
		Pool("Item");
		Pool("Bullet");
		Prefab<ItemStamp>("Item", "stampSmall", null);
		// Tagged PlayerBullet, with goDespawn pointing at its holder so the shot removes itself
		// after a hit, which is why no "shot" is found later.
		Prefab<EnemyCollision>("Bullet", "shot", e => { e.tag = "PlayerBullet"; e.gameObject.AddComponent<BoxCollider>(); e.goDespawn = e.transform.parent; });
		// Each call spawns a fresh shot and returns its collider for OnTriggerEnter.
		Func<Collider> shot = () => PoolManager.Pools["Bullet"].Spawn(PoolManager.Pools["Bullet"].prefabs["shot"], Vector3.zero, Quaternion.identity).GetComponentInChildren<Collider>();
		Transform[] places = { new GameObject("A").transform, new GameObject("B").transform };
		// Distinct positions let the last assertion tell the two dropped stamps apart.
		places[1].position = new Vector3(2f, 1f, 0f);
		GameObject box = new GameObject("Box");
		BlinkSprite blink = Build<BlinkSprite>("Blink", b => b.sprite = b.gameObject.AddComponent<tk2dSprite>());
		ItemHolder holder = Build<ItemHolder>("Holder", h => { h.itemLocations = places; h.effectPoint = h.transform; h.containerLife = 2; h.effectHit = "hit"; h.effectDestroy = "boom"; h.deactivate = box; h.blink = new Blink[] { blink }; });
		StyleManager.itemDropRate = 0f;
		Frames(1);
		// With life 1, a single shot deactivates the crate and spawns "boom".
		Destructable crate = Build<Destructable>("Crate", d => { d.gameObject.AddComponent<MeshRenderer>(); d.effectPoint = d.transform; d.containerLife = 1; d.effectHit = "hit"; d.effectDestroy = "boom"; });
		crate.SendMessage("OnTriggerEnter", shot());
		Assert.False(crate.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("boom"));

		// Two shots within the same frame count once: life goes 2 → 1 and the holder blinks.
		holder.SendMessage("OnTriggerEnter", shot());
		holder.SendMessage("OnTriggerEnter", shot());
		Frames(1);
		Assert.True(blink.blinking);
		Assert.Equal(1, holder.containerLife);
		Assert.Null(GameObject.Find("shot"));
		// After 0.2 seconds a third shot takes life to 0, hides box and leaves one stampSmall at
		// each item location, even with the drop rate at 0.
		Engine.Run(0.2f);
		holder.SendMessage("OnTriggerEnter", shot());
		Assert.False(box.activeSelf);
		Assert.Equal(places.Select(p => "stampSmall" + p.position), Object.FindObjectsOfType<ItemStamp>().Select(s => s.transform.parent.name + s.transform.parent.position));
		Assert.Empty(Debug.errors);
	}

	static ShopUnlockStyle ShopItem()
	{
		// Style 2 costing 120; owned shows green and locked shows red.
		return Build<ShopUnlockStyle>("Item", s => { s.styleId = 2; s.cost = 120; s.buttonName = "BIT"; s.buttonLabel = Build<UILabel>("Label"); s.colorOwned = Color.green; s.colorLocked = Color.red; s.description = "Bits"; s.imageName = "bit"; });
	}

	[Fact]
	public void BuyingNeedsEnoughStampsThenPaysUnlocksTheStyleAndMarksItOwned()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		UILabel stamps = Build<SetToCurrentStamps>("Stamps", s => s.gameObject.AddComponent<UILabel>()).GetComponent<UILabel>();
		ShopUnlockStyle item = ShopItem();
		// Indexes match the buy button's fields: confirm, need more stamps, locked, owned; all
		// start hidden.
		GameObject[] notes = { new GameObject("Confirm"), new GameObject("More"), new GameObject("Locked"), new GameObject("Owned") };
		foreach (GameObject note in notes) note.SetActive(false);
		ButtonUnlockShopItem yes = Build<ButtonUnlockShopItem>("Yes", null, notes[0].transform);
		ButtonConfirmBuy buy = Build<ButtonConfirmBuy>("Buy", b => { b.confirmMenu = notes[0]; b.needMoreStamps = notes[1]; b.locked = notes[2]; b.owned = notes[3]; b.confirmLabel = Build<UILabel>("Price"); b.shopUnlock = item; b.buttonUnlockShopItem = yes; });
		// 100 is below the cost of 120, so the first click shows "need more" with the glitchError
		// sound instead of the confirm menu.
		SaveData.current.stamps = 100;
		Frames(1);

		buy.SendMessage("OnClick");
		Assert.True(notes[1].activeSelf);
		Assert.False(notes[0].activeSelf);
		Assert.True(AudioController.IsPlaying("glitchError"));

		// 150 covers the cost: confirming leaves 150 − 120 = 30, unlocks style 2 and turns the
		// label green; clicking again shows the owned note.
		SaveData.current.stamps = 150;
		buy.SendMessage("OnClick");
		Assert.True(notes[0].activeSelf);
		Assert.Equal("PURCHASE FOR 120 STAMPS?", buy.confirmLabel.text);
		yes.SendMessage("OnClick");
		Assert.Equal(30, SaveData.current.stamps);
		Assert.Equal("30", stamps.text);
		Assert.Contains(2, SaveData.current.unlockedStyles);
		Assert.Equal(Color.green, item.buttonLabel.color);
		buy.SendMessage("OnClick");
		Assert.True(notes[3].activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Theory]
	[InlineData(false, ShopUnlock.ItemState.Available, "BIT", "120 STAMPS", "bit")]
	[InlineData(true, ShopUnlock.ItemState.Available, "BIT", "N/A", "bit")]
	[InlineData(false, ShopUnlock.ItemState.Locked, "LOCKED", "??? STAMPS", "shopLocked")]
	public void AShopItemShowsItsStateFromTheSaveOnItsButtonAndInItsDescription(bool saved, ShopUnlock.ItemState state, string button, string price, string image)
	{
		// The unlock is saved before the item is built so it is already in place for the frame
		// that follows.
		if (saved) SaveData.current.unlockedStyles.Add(2);
		ShopUnlockStyle item = ShopItem();
		item.itemState = state;
		ButtonHoverSetShopDesc hover = Build<ButtonHoverSetShopDesc>("Hover", h => { h.shopUnlock = item; h.priceLabel = Build<UILabel>("Price"); h.descLabel = Build<UILabel>("Desc"); h.shopItemImage = Build<UISprite>("Image"); });
		Frames(1);
		hover.SendMessage("OnHover", true);
		Assert.Equal(button, item.buttonLabel.text);
		// Owned wins over state: green if saved, red if Locked, otherwise white.
		Assert.Equal(saved ? Color.green : state == ShopUnlock.ItemState.Locked ? Color.red : Color.white, item.buttonLabel.color);
		Assert.Equal(price, hover.priceLabel.text);
		Assert.Equal(image, hover.shopItemImage.spriteName);
	}

	[Fact]
	public void BrowsingWrapsWithPortraitsEitherSideMasksLockedEntriesAndSwitchesLists()
	{
		Bestiary.unlockedEntries.AddRange(new[] { 1, 7 });
		BestiaryEntries screen = BestiaryScreen();
		ButtonChangeEntry back = Build<ButtonChangeEntry>("Back", b => { b.bestiaryEntries = screen; b.next = false; });
		Assert.Equal("SUBJECT 01/03", screen.subjectNumber.text);
		// Starting at entry 1 of 3, the neighbours wrap: previous is 3, next 2, and the two-away
		// slots land back on 2 and 3.
		Assert.Equal(new[] { "port3", "port2", "port2", "port3" }, new[] { screen.previousPort, screen.nextPort, screen.previous2Port, screen.next2Port }.Select(s => s.spriteName));
		// With no selected UI object the click changes nothing; once the button is selected, back
		// wraps from 1 to 3.
		back.SendMessage("OnClick");
		Assert.Equal("SUBJECT 01/03", screen.subjectNumber.text);

		UICamera.selectedObject = back.gameObject;
		back.SendMessage("OnClick");
		Assert.Equal("SUBJECT 03/03", screen.subjectNumber.text);
		Assert.Equal("Name3", screen.codename.text);
		// Entry 3 is locked: the name is masked as a password, the bio is a padded "?", and the
		// portrait is black at 0.75 alpha.
		Assert.True(screen.codename.password);
		Assert.Equal("        ?", screen.bio.text);
		Assert.Equal(new Color(0f, 0f, 0f, .75f), screen.portrait.color);
		Assert.Equal(new[] { "port2", "port1" }, new[] { screen.previousPort, screen.nextPort }.Select(s => s.spriteName));
		// Forward wraps from 3 to 1, which is unlocked, so masking and tint are cleared.
		back.next = true;
		back.SendMessage("OnClick");
		Assert.False(screen.codename.password);
		Assert.Equal(Color.white, screen.portrait.color);

		// One kill and one death for monster 7; switching to list 1 selects the monsters button
		// and shows entry 7 as 1/2 with "1/1".
		Bestiary.AddKill(7);
		Bestiary.AddDeath(7);
		Build<ChangeBestiary>("Monsters", c => { c.bestiary = 1; c.bestiaryEntries = screen; }).SendMessage("OnClick");
		Assert.Equal(screen.buttonMonsters.gameObject, UICamera.selectedObject);
		Assert.Equal("Name7", screen.codename.text);
		Assert.Equal("SUBJECT 01/02", screen.subjectNumber.text);
		Assert.Equal("1/1", screen.kills.text + "/" + screen.deaths.text);
		Assert.Empty(Debug.errors);
	}
}
