/*
 * A serializable progress record; the static current instance is the one the game reads and
 * writes. A new record starts with character 1 unlocked and placed in the first of three active
 * slots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class SaveData {

	public static SaveData current;
	public LevelDataManager levelDataManager;
	
	
	public List<int> overworldSecrets;
	public int stamps;
	
	public int[] activeCharacters;
	public int[] activeStyles;

	public List<int> unlockedCharacters;
	public List<int> unlockedStyles;
	public List<int> completedLevels;
	public List<int> sporksCollected;
	public List<int> shipsCollected;
	public List<int> cupsCollected;
	
	public SaveData() {
		levelDataManager = new LevelDataManager();
		stamps = 0;
		overworldSecrets = new List<int>();
		activeCharacters = new int[] { 1, 0, 0 };
		activeStyles = new int[3];
		this.unlockedCharacters = new List<int>() { 1 };
		this.unlockedStyles = new List<int>() { 0 };
		completedLevels = new List<int>();
		sporksCollected = new List<int>();
		shipsCollected = new List<int>();
		cupsCollected = new List<int>();
	} 
}
