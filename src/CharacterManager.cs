/*
 * Keeps the playable characters in a static dictionary keyed by character id and moves control
 * between them. When ResetLevel runs, it builds that dictionary from setCharacters, respawns each
 * character, spawns the first active one and places it at the checkpoint. Most static members
 * index chesters, so they need the dictionary to be built first. Each frame, Update reads the Prev
 * and Next Char buttons. CycleCharacter finds the next available id, and SetCharacter hands the
 * old character's position, velocity and facing to the new one. It also caches the new character's
 * life and experience components for AddExp and HealCharacter.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterManager : MonoBehaviour {
	
	public 	PlayerSwitch[]	setCharacters;
	static	bool			switchDisable;
	
	/// <summary>
	/// Key into chesters for the character under control, and the id that every per-character
	/// static method acts on.
	/// </summary>
	public	static	int										currentCharacterId = 1;
	public 			static	Dictionary<int, PlayerSwitch>	chesters;
	public			static	UISprite						characterPortrain;
	public			static	int								prevCharacterId;
	public			static	Vector3							spawnLocation;
	public			static	Vector3							miniCheckpointLocation;
	
	/// <summary>
	/// The string "NULL" is the sentinel for no scene, and ReturnToCheckpoint then skips loading a
	/// scene.
	/// </summary>
	public			static	string							spawnScene = "NULL";
	
	
	public			static	bool							grounded;
	
	public			PlayerExp								expCompTest;
	
	
	/// INVINCIBLE RESPAWN\\\
	
	public  static  bool                                    respawnInvincible;
	/// <summary>
	/// Seconds of invincibility left, counted down only while respawnInvincible is set.
	/// </summary>
	private static  float                                   respawnInvincibileTimer;
	
	
	public  static  LifePlayer                              lifeComp;
	public	static	PlayerExp								expComp;
	
	/// <summary>
	/// When set, the next SetNewCharacter picks the other switch effect and clears the flag, so it
	/// affects one switch only.
	/// </summary>
	public	bool											deathSwitch;
	
	
	
	void ResetScene () {

	}
	
	/// <summary>
	/// Rebuilds chesters from scratch, so characters from an earlier build are dropped. A
	/// characterId that appears twice in setCharacters makes Dictionary.Add throw.
	/// </summary>
	void BuildActiveChesters () {
		chesters = new Dictionary<int, PlayerSwitch>();
		
		for (int i = 0; (i < setCharacters.Length); i++) {//Check to see if character is active, or required in the scene, add if true
			if (PlayerData.CharacterIsActive(setCharacters[i].characterId) || LevelData.CharacterIsRequired(setCharacters[i].characterId)) {
				chesters.Add(setCharacters[i].characterId, setCharacters[i]);			//Add the characters to the chesters list				
				chesters[setCharacters[i].characterId].equipped = true;					//Make equipped
				
				
				// A character the level requires but the save has not unlocked is still added, so
				// its id resolves, but it stays unequipped.
				if (LevelData.CharacterIsRequired(setCharacters[i].characterId) && !SaveData.current.unlockedCharacters.Contains(setCharacters[i].characterId)) {
					
					chesters[setCharacters[i].characterId].equipped = false;
				}
			}
		}
	}
	
	/// <summary>
	/// The order matters: the dictionary must exist before ResetChesters and SetNewCharacter index
	/// it.
	/// </summary>
	void ResetLevel () {
		currentCharacterId = SaveData.current.activeCharacters[0];
		// Because prevCharacterId matches currentCharacterId, the switch effect in SetNewCharacter
		// spawns at the character being placed.
		prevCharacterId = currentCharacterId;
		
		BuildActiveChesters();
		
		ResetChesters();
		
		// The velocity is zero and flippedOld is false, so the character starts still and flips
		// only if it currently faces flipped.
		SetNewCharacter( currentCharacterId, SpawnPoint(), Vector3.zero, false);
		
		ReturnToCheckpoint(false);
	}
	
	/// <summary>
	/// Every character object is set inactive here, and none is enabled.
	/// </summary>
	public static void ActivateChesters() {
		foreach (KeyValuePair<int, PlayerSwitch> chester in chesters) {//Set all inactive
			chester.Value.gameObject.SetActive(false);
		}
	}
	
    public static void SetStartingSpawn () {
		
	}
	
	void Update () {
		expCompTest = expComp;
		
		// Switching is blocked while switchDisable or PlayerBase.frozen is set. If both buttons
		// are pressed in one frame, Prev wins.
		if (!switchDisable && !PlayerBase.frozen) {
			if (cInput.GetButtonDown("Prev Char")) {
				CycleCharacter(false);
			} else if (cInput.GetButtonDown("Next Char")) {
				CycleCharacter(true);
			}
		}
		
		CheckRespawnInvincibility();
	}
	
	
	/// <summary>
	/// Starting from SetRespawnInvincible's 0.5 s, this clears the flag after about 30 frames at 60
	/// fps.
	/// </summary>
	protected void CheckRespawnInvincibility () {
		if (!respawnInvincible) return;
		
		respawnInvincibileTimer -= Time.deltaTime;
		
		if (respawnInvincibileTimer <= 0) {
			respawnInvincible = false;
		}
	}
	
	/// <summary>
	/// A second call restarts the timer at 0.5 s and does not add to it.
	/// </summary>
	public static void SetRespawnInvincible () {
		respawnInvincible = true;
		respawnInvincibileTimer = 0.5f;
	}
	
	/// <summary>
	/// Counts consecutive calls that found the active character disabled.
	/// </summary>
	private int	inactiveCounter = 0;
    
	/// <summary>
	/// After 20 such calls in a row the character is re-enabled, and it is re-enabled on each later
	/// call while it stays disabled. Any call that finds it active resets the count.
	/// </summary>
	void MakeSureActive () {
		if (!ActiveCharacter().gameObject.activeSelf) {
			inactiveCounter ++;
			if (inactiveCounter >= 20) {
				ActiveCharacter().gameObject.SetActive(true);
				print ("___OH GOD NOT ACTIVE ACTIVATE________________");
			}
		} else {
			inactiveCounter = 0;
		}
	}
	
	
	public static void ReturnToCheckpoint (bool restartLevel) {
		// A cleared spawnLocation makes SpawnPointLevel fall back to the StartPoint object.
		if (restartLevel) spawnLocation = Vector3.zero;
		
		PlayerSwitch.lastCharacterGround = null;
		
		// A load happens only when a spawn scene is set and differs from the loaded scene.
		// PlaceAtCheckpoint still runs within this same call.
		if (spawnScene != "NULL" && !Application.loadedLevelName.Equals(spawnScene)) {
			Application.LoadLevel(spawnScene);
		}
		
		PlaceAtCheckpoint();
	}
	
	
	/// <summary>
	/// Level scenes use the checkpoint spawn and other scene types use the overworld start.
	/// </summary>
	public static Vector3 SpawnPoint () {
		if (SaveData.current.levelDataManager.levelType == LevelDataManager.LevelType.level)
			return SpawnPointLevel();
		else
			return SpawnPointOverworld();
	}
	
	/// <summary>
	/// Uses the StartPoint object until the save stores an overworld start, then uses the object
	/// named by overworldStartLocation.
	/// </summary>
	static Vector3 SpawnPointOverworld () {
		print ("SpawnPointOverworld");
		if (LevelDataManager.OverworldStartingPosSet() == false) {
			return GameObject.Find("StartPoint").transform.position;
		} else {
			return GameObject.Find(SaveData.current.levelDataManager.overworldStartLocation).transform.position;
		}
	}
	
	static Vector3 SpawnPointLevel () {
		print ("SpawnPointLevel");
		// A spawnLocation exactly at the origin counts as unset.
		if (spawnLocation == Vector3.zero) {
			return GameObject.Find("StartPoint").transform.position;
		} else {
			return spawnLocation;
		}
	}
	
	/// <summary>
	/// Moves only the current character, with no scene load or respawn.
	/// </summary>
	public static void ReturnTominiCheckpoint () {
		PlayerSwitch.lastCharacterGround = null;
		chesters[currentCharacterId].SetPosition(miniCheckpointLocation);
	}
	
	
	
	/// SWITCHING CHARACTERS\\\\\
	
	public static void StartChangeAnimation () {
	}
	
	
	
	/// <summary>
	/// Calls CycleCharacter, which passes only ids present in chesters.
	/// </summary>
	public void SetCharacter (int characterId) {
		// Cycling is blocked for 0.5 s, until EnableSwitch clears justSwitched.
		justSwitched = true;
		Invoke("EnableSwitch", 0.5f);
		
		// Position, velocity and facing are read before currentCharacterId changes, because
		// afterwards they would come from the new character.
		Vector3		position = chesters[currentCharacterId].GetPosition();
		Vector3		velocity = chesters[currentCharacterId].GetVelocity();
		bool		flippedOld = chesters[currentCharacterId].transform.GetComponent<PlayerAnimation>().IsFlipped();
		
		PlayerBase.SetState(PlayerBase.State.Switching);
		
		prevCharacterId = currentCharacterId;
		
		// prevCharacterId now names the outgoing character, which DisableOld and the switch effect
		// rely on.
		chesters[currentCharacterId].SetGround();

		SetNewCharacter(characterId, position, velocity, flippedOld);
		
		StartChangeAnimation();
	}

	public AttachToPlayer audioListener;
	
	private AmplifyColorEffect amplifyColor;
	
	/// <summary>
	/// The AmplifyColorEffect on the main camera is looked up once and then reused.
	/// </summary>
	private void SetAmplifyColorTracker(int characterId) {
		if (amplifyColor == null) amplifyColor = Camera.main.GetComponent<AmplifyColorEffect>();
		amplifyColor.TriggerVolumeProxy = chesters[characterId].transform;
	}
	
	
	void EnableSwitch () {
		justSwitched = false;
	}
	
	/// <summary>
	/// currentCharacterId is set first, because every later line indexes chesters by it.
	/// </summary>
	void SetNewCharacter (int characterId, Vector3 position, Vector3 velocity, bool flippedOld) {
		currentCharacterId = characterId;
		AlertManager.SetGiantAlert(chesters[currentCharacterId].characterName, Color.white);
		
		SetAmplifyColorTracker(currentCharacterId);
		
		audioListener.target = chesters[currentCharacterId].characterGround;
		
		// lifeComp and expComp are cached here, so AddExp and HealCharacter act on whichever
		// character was last switched in.
		lifeComp = chesters[currentCharacterId].transform.GetComponent<LifePlayer>();
		expComp = chesters[currentCharacterId].transform.GetComponent<PlayerExp>();
		
		lifeComp.UpdateLifebar();
		expComp.UpdateExpBar();
		expComp.UpdateLevel();
		
		chesters[currentCharacterId].SetPosition(position);
		chesters[currentCharacterId].SetVelocity(velocity);
		
		#region Flip
		PlayerAnimation pAnim = chesters[currentCharacterId].transform.GetComponent<PlayerAnimation>();
		// The sprite is flipped only when facings differ, so the new character faces the way the
		// old one did.
		if (flippedOld != pAnim.IsFlipped()) pAnim.Flip ();
		#endregion
		
		
		string effectName;
		
		// A pending deathSwitch gives "switchFlameBall" and consumes the flag, and every other
		// switch gives "switchDeathBall".
		if (deathSwitch) {
			effectName = "switchFlameBall";
			deathSwitch = false;
		} else {
			effectName = "switchDeathBall";
		}
		
		// The effect spawns at the outgoing character's ground transform.
		EffectManager.CreateEffect(effectName, chesters[prevCharacterId].characterGround);
		
		Camera.main.GetComponent<SmoothCamera2D>().UpdateTracker(chesters[currentCharacterId].transform);
	}
	
	/// <summary>
	/// EnableNew and DisableOld are separate from SetCharacter. They activate
	/// chesters[currentCharacterId] and deactivate chesters[prevCharacterId].
	/// </summary>
	public static void EnableNew () {
		chesters[currentCharacterId].SetActiveCharacter();
	}
	
	public static void DisableOld () {
		chesters[prevCharacterId].SetInactive();
	}
	
	/// EXP\\\
	
	public static void AddExp (int exp) {
		expComp.AddExp(exp);
	}
	
	public static void HealCharacter (int strength) {
		lifeComp.Heal(strength);
	}
	
	
	public static PlayerSwitch ActiveCharacter () {
		return chesters[currentCharacterId];
	}
	
	
	/// <summary>
	/// The id must be a key in chesters. The character is healed by 20 and equipped.
	/// </summary>
	public void UnlockCharacter (int characterId) {
		chesters[characterId].gameObject.GetComponent<LifePlayer>().Heal(20);
		chesters[characterId].equipped = true;
	}
	
//Basic respawn, Used to respawn all players
	public static void Respawn () {
		ResetChesters();
		ReturnToCheckpoint(false);
		
		chesters[currentCharacterId].SetActiveCharacter();
	}
	
	/// <summary>
	/// Passing true clears spawnLocation, so in a level the character restarts at StartPoint.
	/// </summary>
	public static void Continue () {
		//Run through chesters and heal and respawn			
		ResetChesters();
		ReturnToCheckpoint(true);
		
		chesters[currentCharacterId].SetActiveCharacter();//Activate character		
		
	}
	
	/// <summary>
	/// Calls Respawn on every character's LifePlayer, whether or not it is equipped.
	/// </summary>
	static void ResetChesters () {
		foreach (PlayerSwitch chester in chesters.Values) {
			chester.GetComponent<LifePlayer>().Respawn();
		}
	}
	

	public bool CycleCharacter (bool next) {
		return CycleCharacter(next, false);
	}
	
	public	static	bool	justSwitched;
	
	/// <summary>
	/// Returns true when blocked by justSwitched as well as after a switch. It returns false when
	/// the walk comes back to the current id or after 50 steps.
	/// </summary>
	public bool CycleCharacter (bool next, bool ignoreJustSwitched) {
		
		// If ignoreJustSwitched is false and a switch is still recent, the call returns early with
		// nothing done.
		if (!ignoreJustSwitched && justSwitched) return true;
		
		
		int repeatCount = 0;
		
		if (next) {
			bool	characterAssigned = false;
			int		tempCharacterId = currentCharacterId;
			
			while(!characterAssigned) {
				tempCharacterId += 1;
				
				// Ids wrap from 15 to 0. For example, with current 3 and available {3,7}, the walk
				// checks 4, 5, 6 and 7, then calls SetCharacter(7).
				if (tempCharacterId >= 16) tempCharacterId = 0;
				
				if (chesters.ContainsKey(tempCharacterId) && chesters[tempCharacterId].Available()) {
					if (tempCharacterId == currentCharacterId) {
						return false;
					} else {
						SetCharacter(tempCharacterId);
						characterAssigned = true;
					}
				}
				
				if (repeatCount >= 50) {
					return false;
				}
				
				repeatCount ++;
			}
			
		} else {
			bool	characterAssigned = false;
			int		tempCharacterId = currentCharacterId;
			
			while(!characterAssigned) {
				tempCharacterId -= 1;
				
				if (chesters.ContainsKey(tempCharacterId) && chesters[tempCharacterId].Available()) {
					if (tempCharacterId == currentCharacterId){
							return false;
					} else {
						SetCharacter(tempCharacterId);
						characterAssigned = true;
					}
				}
				// The wrap comes after the check, so id 0 is tested before the jump to 16, whose
				// next step checks 15. With current 1 and only 1 available, the walk checks 0,
				// then 15 down to 1, and returns false.
				if (tempCharacterId <= 0) tempCharacterId = 16;
				
				if (repeatCount >= 50) {
					return false;
				}
				
				repeatCount ++;
			}
			
		}
		
		return true;
	}
	
	
	
	
	/// <summary>
	/// Moves the current character to SpawnPoint without reactivating or respawning it.
	/// </summary>
	public static void PlaceAtCheckpoint () {
		chesters[currentCharacterId].SetPosition(SpawnPoint());
	}
}
