/*
 * Holds static item state shared across scenes. The hashes of collected items survive scene loads;
 * the live item and enemy lists are replaced on each level load. ResetLevel clears the collected
 * hashes and resets every registered item and enemy. The drop helpers roll a random number, scale
 * it by StyleManager.itemDropRate, and use the result to pick what to spawn from the Item pool.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
public class ItemManager : MonoBehaviour
{
	
	public static int lastItemId = 1;
	public static List<float> pickedUpItems = new List<float>();
	public static List<Item> items = new List<Item>();
	public static List<EnemyBase> enemies = new List<EnemyBase>();
	
	void OnLevelWasLoaded() {
		// Replacing the lists means entries from the unloaded scene are not kept.
		items = new List<Item>();
		enemies = new List<EnemyBase>();
	}

	void ResetLevel () {
		pickedUpItems.Clear();
		foreach (Item item in items) {
			item.ResetLevel();
		}
		
		foreach (EnemyBase e in enemies) {
			e.ResetLevel();
		}
	}
	
	void ResetScene() {
		ClearBullets();
	}
	
	public static void PickupItem(float itemPosHash) {
		pickedUpItems.Add(itemPosHash);
	}
	
	public static void EnemyDrop(Transform transform) {
		// The roll is 0 to 99 before scaling. For example, a roll of 80 at rate 1.0 gives 80,
		// which is a medium stamp; a rate above 1 makes large stamps more likely.
		int rand = (int)(UnityEngine.Random.Range(0, 100) * StyleManager.itemDropRate);
		
		if (rand >= 90) {
			CreateStamp("stampLarge", transform);
		} else if (rand >= 70) {
			CreateStamp("stampMed", transform);
		} else {
			CreateStamp("stampSmall", transform);
		}
	}
	
	public static void CreateStamp(string stampName, Transform transform) {
		PoolManager.Pools["Item"].Spawn(PoolManager.Pools["Item"].prefabs[stampName], transform.position, transform.rotation);
	}
	
	public static void BrainDrop(string entryName, int entryId, Transform transform) {
		int rand = (int)(UnityEngine.Random.Range(0, 100) * StyleManager.itemDropRate);
		
		if (rand >= 95 && !Bestiary.unlockedEntries.Contains(entryId)) {
			ItemBrain spawn = PoolManager.Pools["Item"].Spawn(PoolManager.Pools["Item"].prefabs["beastBrain"], transform.position, Quaternion.Euler(new Vector3(0, 0, 0))).GetComponentInChildren<ItemBrain>();			
			spawn.SetBrain(entryName, entryId);			
		} 
	}
	
	public static void ClearBullets() {
		GameObject[] objects;
		objects = GameObject.FindGameObjectsWithTag("PlayerBullet");
		foreach (GameObject obj in objects) {
			obj.SetActive(false);
		}
		
		objects = GameObject.FindGameObjectsWithTag("EnemyBullet");
		foreach (GameObject obj in objects) {
			obj.SetActive(false);
		}
	}
	
	public static void ClearDroppedItems() {
	}
	
}
