/*
 * Keeps three circular lists of BestiaryEntry objects, with a cursor into each, and shows the
 * selected entry in labels and five portrait sprites. activeBestiary picks the list: 0 for
 * chesters, 1 for monsters, anything else for the other list. Previous, Next, PreviousPort,
 * NextPort and SetEntry all read that value, and SwitchBestiary changes it. GetEntry finds an
 * entry by entryId in any list, moves that list's cursor to it and draws it. Reset steps forward
 * and then back, which redraws the current entry without moving the cursor.
 */
using UnityEngine;

/// <summary>
/// Script allows scrolling through all the Bestiary Enries, one Type at a time (Monsters, or Chesters), triggered by the Bestiary screen on Mobile Devices
/// </summary>


public class BestiaryEntries : MonoBehaviour {
	
	/// <summary>
	/// Cursors into the three arrays. They are only set at runtime, so they are hidden from the
	/// inspector.
	/// </summary>
	[HideInInspector]
	public int currentMonsterEntry;
	[HideInInspector]
	public int currentChesterEntry;
	[HideInInspector]
	public int currentOtherEntry;

	/// <summary>
	/// Counts cached from the array lengths in Awake. All the wrap-around arithmetic uses these
	/// counts rather than Length, so the arrays must not be resized after Awake.
	/// </summary>
	[HideInInspector]
	public int numberMonsterEntries;
	[HideInInspector]
	public int numberChesterEntries;
	[HideInInspector]
	public int numberOtherEntries;
		
	public BestiaryEntry[] monsterEntries;
	public BestiaryEntry[] chesterEntries;
	public BestiaryEntry[] otherEntries;
	/// <summary>
	/// SetEntry has cases only for 0, 1 and 2. Any other value moves the other-list cursor but
	/// leaves the labels as they were.
	/// </summary>
	public int activeBestiary = 0;
	
	public UILabel codename;
	public UILabel element;
	public UILabel bio;
	public UILabel subjectNumber;
	
	public UILabel baseText;
	public UILabel kills;
	public UILabel deaths;
	
	public UISprite portrait;
	public UISprite previousPort;
	public UISprite nextPort;		
	public UISprite previous2Port;
	public UISprite next2Port;

	public UIButton buttonChesters;
	public UIButton buttonMonsters;
	public UIButton buttonOther;
	
	/// <summary>
	/// Awake runs Reset with activeBestiary at its current value, so that list needs at least one
	/// entry before the first frame.
	/// </summary>
	void Awake () {				
		numberMonsterEntries = monsterEntries.Length;
		numberChesterEntries = chesterEntries.Length;
		numberOtherEntries = otherEntries.Length;
		
		Reset();
	}


	/// <summary>
	/// Steps the active cursor back and wraps from the first index to the last. For example, with 5
	/// entries a cursor of 0 becomes 4.
	/// </summary>
	public BestiaryEntry Previous () {
		
		BestiaryEntry prevEntry;
		
		switch(activeBestiary) {
			case 0:
				if (currentChesterEntry > 0) {					
					currentChesterEntry--;
				} else {					
					currentChesterEntry = numberChesterEntries - 1;
				}
				
				prevEntry = chesterEntries[currentChesterEntry];
				
				
			break;
			
			case 1:
				if (currentMonsterEntry > 0) {					
					currentMonsterEntry--;
				} else {					
					currentMonsterEntry = numberMonsterEntries - 1;
				}
				
				prevEntry = monsterEntries[currentMonsterEntry];
				
				
			break;
			
			default:
				if (currentOtherEntry > 0) {					
					currentOtherEntry--;
				} else {					
					currentOtherEntry = numberOtherEntries- 1;
				}
				
				prevEntry = otherEntries[currentOtherEntry];
				
				
			break;
		}
			
		
		
		return prevEntry;
	}
	
	
	
	/// <summary>
	/// Steps the active cursor forward and wraps after the last index. For example, with 5 entries
	/// a cursor of 4 becomes 0.
	/// </summary>
	public BestiaryEntry Next () {
		BestiaryEntry nextEntry;
		
		switch(activeBestiary) {
			case 0:
				if (currentChesterEntry < numberChesterEntries -1) {					
					currentChesterEntry++;
				} else {					
					currentChesterEntry = 0;
				}
				
				nextEntry = chesterEntries[currentChesterEntry];
				
				break;
			
			case 1:
				if (currentMonsterEntry < numberMonsterEntries -1) {					
					currentMonsterEntry++;
				} else {					
					currentMonsterEntry = 0;
				}
				
				nextEntry = monsterEntries[currentMonsterEntry];
				
				break;
				
			default:
				if (currentOtherEntry < numberOtherEntries -1) {					
					currentOtherEntry++;
				} else {					
					currentOtherEntry = 0;
				}
				
				nextEntry = otherEntries[currentOtherEntry];
				
				break;
		}
		
		return nextEntry;
	}
	
	/// <summary>
	/// Returns the sprite name extraOffset + 1 places before the cursor, wrapping at most once.
	/// With 5 entries, cursor 1 and offset 1, the test 1 - 1 &gt; 0 fails, so the index is 5 + 1 -
	/// 1 - 1 = 4. Because of the single wrap, the list needs at least extraOffset + 1 entries.
	/// </summary>
	public string PreviousPort (int extraOffset) {	
		string port;
		
		switch (activeBestiary) {
			case 0:			
				if (currentChesterEntry - extraOffset > 0) {
					port = chesterEntries[currentChesterEntry - extraOffset - 1].spriteName;
				} else {
					port = chesterEntries[numberChesterEntries + currentChesterEntry - extraOffset - 1].spriteName;
				}
				break;
			
			case 1:			
				if (currentMonsterEntry - extraOffset > 0) {
					port = monsterEntries[currentMonsterEntry - extraOffset - 1].spriteName;
				} else {
					port = monsterEntries[numberMonsterEntries + currentMonsterEntry - extraOffset - 1].spriteName;
				}
				break;
			
			default:			
				if (currentOtherEntry - extraOffset > 0) {
					port = otherEntries[currentOtherEntry - extraOffset - 1].spriteName;
				} else {
					port = otherEntries[numberOtherEntries + currentOtherEntry - extraOffset - 1].spriteName;
				}
				break;
		}
		
		return port;
	}
	
	/// <summary>
	/// Mirror of PreviousPort going forward. With 5 entries, cursor 4 and offset 1, the test 5 &lt;
	/// 4 fails, so the index is 4 + 1 + 1 - 5 = 1.
	/// </summary>
	public string NextPort (int extraOffset) {
		string port;
		
		switch (activeBestiary) {
			case 0:
				if (currentChesterEntry + extraOffset < numberChesterEntries - 1) {
					port = chesterEntries[currentChesterEntry + extraOffset  + 1].spriteName;
				} else {
					port = chesterEntries[currentChesterEntry + extraOffset + 1 - numberChesterEntries].spriteName;
				}
				break;
			
			case 1:
				if (currentMonsterEntry + extraOffset < numberMonsterEntries - 1) {
					port = monsterEntries[currentMonsterEntry + extraOffset  + 1].spriteName;
				} else {
					port = monsterEntries[currentMonsterEntry + extraOffset + 1 - numberMonsterEntries].spriteName;
				}
				break;
				
			default:
				if (currentOtherEntry + extraOffset < numberOtherEntries - 1) {
					port = otherEntries[currentOtherEntry + extraOffset  + 1].spriteName;
				} else {
					port = otherEntries[currentOtherEntry + extraOffset + 1 - numberOtherEntries].spriteName;
				}
				break;
		}
		
		return port;
	}

	/// <summary>
	/// Searches monsters, then chesters, then others, and returns the first entry with a matching
	/// entryId, or null. No cursor or display changes.
	/// </summary>
	public BestiaryEntry ReturnEntry (int entryId) {
		for (int i = 0; i < monsterEntries.Length; i++) {
			if (monsterEntries[i].entryId == entryId) {				
				return monsterEntries[i];				
			}
		}	
	
		for (int i = 0; i < chesterEntries.Length; i++) {
			if (chesterEntries[i].entryId == entryId) {				
				return chesterEntries[i];				
			}
		}
		
		for (int i = 0; i < otherEntries.Length; i++) {
			if (otherEntries[i].entryId == entryId) {				
				return otherEntries[i];				
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Uses the same search order as ReturnEntry, so if an id appears in two lists the monster list
	/// wins. When nothing matches, only the log line is printed.
	/// </summary>
	public void GetEntry (int entryId) {
		print("Running GetEntry(" + entryId + ")");
		for (int i = 0; i < monsterEntries.Length; i++) {
			if (monsterEntries[i].entryId == entryId) {
				print("Found Monster");
				currentMonsterEntry = i;
				
				// The cursor is set before SwitchBestiary, so the redraw done by its Reset already
				// shows the found entry.
				SwitchBestiary(1);
				SetEntry(monsterEntries[i]);
				
				Reset();	
				return;
			}
		}	
	
		for (int i = 0; i < chesterEntries.Length; i++) {
			if (chesterEntries[i].entryId == entryId) {
				print("Found Chester");
				currentChesterEntry = i;
								
				SwitchBestiary(0);
				SetEntry(chesterEntries[i]);			
				
				Reset();		
				return;
			}
		}
		
		for (int i = 0; i < otherEntries.Length; i++) {									
			if (otherEntries[i].entryId == entryId) {
				print("Found Other");
				currentOtherEntry = i;				
								
				print ("Found entry: " + otherEntries[i].codeName);
				
				SwitchBestiary(2);
				SetEntry(otherEntries[i]);
				
				Reset();		
				return;
			}
		}
		
		print("NONE FOUND?!");
	}

	/// <summary>
	/// Moves the active cursor one step and draws the entry it lands on.
	/// </summary>
	public void SwitchEntry (bool next) {
		
		BestiaryEntry newEntry;
		
		if (next == false) {
			newEntry = Previous();
		} else {
			newEntry = Next();			
		}
		
		SetEntry(newEntry);
	}
	
	/// <summary>
	/// Writes the entry into the shared labels and sprites for the active list. LockCheck runs last
	/// so it can mask what was just written.
	/// </summary>
	private void SetEntry (BestiaryEntry newEntry) {
		
		switch(activeBestiary) {
			case 0:					
				codename.text = newEntry.codeName;
				element.text = newEntry.element;
				
				kills.text = newEntry.statTrackerKills.ToString();
				// For chesters, the deaths label shows one less than the stored statTrackerDeaths.
				deaths.text = (newEntry.statTrackerDeaths - 1).ToString();
				
				bio.text = "        " + newEntry.bio;			
								
				// Numbering is 1-based and two digits wide. A cursor of 2 out of 12 shows "SUBJECT
				// 03/12".
				subjectNumber.text = "SUBJECT " + (currentChesterEntry + 1).ToString("00") + "/" + numberChesterEntries.ToString("00");
		
				portrait.spriteName = newEntry.spriteName;				
				// Offset 0 gives the adjacent neighbours and offset 1 gives the entries two places
				// away.
				previousPort.spriteName = PreviousPort(0);
				nextPort.spriteName = NextPort(0);
				previous2Port.spriteName = PreviousPort(1);
				next2Port.spriteName = NextPort(1);
				
				// Each sprite has just changed, so each is resized to its new sprite's native
				// size.
				portrait.MakePixelPerfect();
				previousPort.MakePixelPerfect();
				nextPort.MakePixelPerfect();
				previous2Port.MakePixelPerfect();
				next2Port.MakePixelPerfect();
		
			break;
			
			case 1:
				codename.text = newEntry.codeName;
				element.text = newEntry.element;
				
				kills.text = newEntry.statTrackerKills.ToString();
				deaths.text = newEntry.statTrackerDeaths.ToString();
				
				bio.text = "        " + newEntry.bio;			
								
				subjectNumber.text = "SUBJECT " + (currentMonsterEntry + 1).ToString("00") + "/" + numberMonsterEntries.ToString("00");
		
				portrait.spriteName = newEntry.spriteName;				
				previousPort.spriteName = PreviousPort(0);
				nextPort.spriteName = NextPort(0);
				previous2Port.spriteName = PreviousPort(1);
				next2Port.spriteName = NextPort(1);
				
				portrait.MakePixelPerfect();
				previousPort.MakePixelPerfect();
				nextPort.MakePixelPerfect();
				previous2Port.MakePixelPerfect();
				next2Port.MakePixelPerfect();
			
			break;
			
			// The other list never writes kills or deaths, so those labels keep whatever the last
			// chester or monster entry put there.
			case 2:
				codename.text = newEntry.codeName;
				element.text = newEntry.element;
				
				bio.text = "        " + newEntry.bio;			
								
				subjectNumber.text = "SUBJECT " + (currentOtherEntry + 1).ToString("00") + "/" + numberOtherEntries.ToString("00");
		
				portrait.spriteName = newEntry.spriteName;				
				previousPort.spriteName = PreviousPort(0);
				nextPort.spriteName = NextPort(0);
				previous2Port.spriteName = PreviousPort(1);
				next2Port.spriteName = NextPort(1);
				
				portrait.MakePixelPerfect();
				previousPort.MakePixelPerfect();
				nextPort.MakePixelPerfect();
				previous2Port.MakePixelPerfect();
				next2Port.MakePixelPerfect();
			
			break;
		}
		
		// For a locked entry, this overwrites the bio and masks the name fields written above.
		LockCheck(newEntry.entryId);
	}
	
	/// <summary>
	/// Only 0, 1 and 2 change the selected button and the base template text. activeBestiary takes
	/// any value, and Reset then redraws from that list's own saved cursor.
	/// </summary>
	public void SwitchBestiary (int newType) {
		if (newType == 0) {
			UICamera.selectedObject = buttonChesters.gameObject;
			baseText.text = "CODENAME:__________________________\n" +
						"UNIVERSE:__________ KILLS:__ DEATHS:__\n";
		} else if (newType == 1) {
			UICamera.selectedObject = buttonMonsters.gameObject;
			baseText.text = "CODENAME:__________________________\n" +
						"ELEMENT:__________ KILLS:__ DEATHS:__\n";			
		} else if (newType == 2) {
			UICamera.selectedObject = buttonOther.gameObject;
			print ("SwitchBestiary to other.");
			baseText.text = "CODENAME:__________________________\n" +
							"???:    __________________________\n";			
		}
		activeBestiary = newType;
		
		Reset();
	}
	
	/// <summary>
	/// Calls SetEntry twice, and the second call leaves the current entry on screen. For example, a
	/// cursor of 2 goes to 3 and back to 2.
	/// </summary>
	void Reset () {	
		
		SwitchEntry(true);		
		SwitchEntry(false);
	}
	
	/// <summary>
	/// Bestiary.unlockedEntries decides the state. A locked entry gets masked name and element
	/// labels, a "?" bio and a 75%-alpha black portrait. An unlocked one is unmasked with a white
	/// portrait and keeps the bio SetEntry wrote.
	/// </summary>
	void LockCheck (int entryId) {				
		if (!Bestiary.unlockedEntries.Contains(entryId)) {
			
			codename.password = true;			
			element.password = true;
			
			bio.text = "        ?";
			portrait.color = new Color(0f, 0f, 0f, .75f);			
		} else {
			codename.password = false;			
			element.password = false;
			
			portrait.color = Color.white;
		}
	}
	
	
}
