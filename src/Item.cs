/*
 * Tracks a collectible across level loads and resets by a position hash. On load, each item
 * registers with ItemManager. A pooled item then hides itself; any other item shows or hides
 * itself depending on whether its hash was already recorded as picked up. Pickup spawns an effect,
 * with a _catch variant while the item is airborne, records the hash, and then despawns or hides
 * the parent object.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	
	public int entryId = 999;
	public string pickupEffect;
	public float itemPosHash;
	public bool pooled = true;
	public string entryName;
	public bool pickedUp;
	public bool landed;
	
	private void SetHash() {
		// Packs the position into one float; for example, (2, 3, 5) gives 2000 + 3 + 0.005 =
		// 2003.005. Two items whose sums coincide share a hash.
		itemPosHash =  1000 * transform.position.x + transform.position.y + .001f * transform.position.z;
	}

	// Use this for initialization
	protected virtual void Start () {
		
	}
	
	protected virtual void OnLevelWasLoaded() {
		SetHash();		
		ItemManager.items.Add(this);
		
		if (pooled) {
			pickedUp = true;
			transform.parent.gameObject.SetActive(false);
		} else {
			ItemLanded();
			CheckIfPickedUp();
		}
	}
	
	public void ItemLanded() {
		landed = true;
	}
	
	// A reused pool instance starts in the air again.
	private void OnSpawned() {
		landed = false;
	}
	
	private void Startlevel() {
		
	}
	
	public void ResetLevel() {
		SetHash();
		
		if (pooled) {
			pickedUp = true;
			transform.parent.gameObject.SetActive(false);
		} else {
			ItemLanded();
			
			pickedUp = false;
			transform.parent.gameObject.SetActive(true);
		}
	}
	
	private void CheckIfPickedUp() {
		if (ItemManager.pickedUpItems.Contains(itemPosHash)) {
			pickedUp = true;
		}

		if (pickedUp) {		
			transform.parent.gameObject.SetActive(false);
		} else {
			transform.parent.gameObject.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			Pickup();
		}
	}
	
	public virtual void Pickup() {

		string temp = pickupEffect;
		
		if (!landed) {
			// An item still in the air uses the effect prefab named with a _catch suffix.
			temp = pickupEffect + "_catch";
		} 

		PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs[temp], transform.position, transform.rotation);

		// Recording the hash is what CheckIfPickedUp reads on the next level load to keep this
		// item hidden.
		ItemManager.PickupItem(itemPosHash);
		
		if (pooled) {
			PoolManager.Pools["Item"].Despawn(transform.parent.transform);
		} else {
			pickedUp = true;
			transform.parent.gameObject.SetActive(false);
		}
	}
}
