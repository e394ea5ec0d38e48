/*
 * Reads and changes the save state in SaveData.current through static helpers: active and unlocked
 * characters and styles, per-level collectables, overworld secrets and the stamp count. The stamp
 * count is also shown on a UILabel. When a level loads, the label is looked up again and
 * refreshed. Collecting enough ships unlocks character 10 and switches the CharacterManager to it.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour 
{
    /// <summary>
    /// Shared horizontal speed; PlayerMovementGroundRun reads it to size running jumps.
    /// </summary>
    public static float playerXVelocity;
    /// <summary>
    /// Cached label for the stamp count, filled on first use by StampLabelNotNull.
    /// </summary>
    public static UILabel labelStamps;
    
    /// <summary>
    /// Number of distinct ships that unlocks character 10 in CollectShip.
    /// </summary>
    public static int numberOfCollectables = 3;
    
    public static void UnlockAll()
    {
        SaveData.current.completedLevels.Add( 1 );
        SaveData.current.completedLevels.Add( 2 );

        SaveData.current.unlockedStyles.Add( 1 );
        SaveData.current.unlockedStyles.Add( 2 );
        SaveData.current.unlockedStyles.Add( 30 ); // Chegami Suit
        
        SaveData.current.unlockedCharacters.Add( 3 );
        
        SaveData.current.unlockedCharacters.Add( 10 );
    }
    
    void OnLevelWasLoaded()
    {
        StartLevel();
    }
    
    private void StartLevel()
    {
        SetStampLabel();
    }
    
    public static void ClearActiveCharacters()
    {
        // Writes only indexes 0 to 2, so the array needs at least three slots.
        SaveData.current.activeCharacters[ 0 ] = 0;
        SaveData.current.activeCharacters[ 1 ] = 0;
        SaveData.current.activeCharacters[ 2 ] = 0;
    }
    
    public static void ClearActiveStyles()
    {
        SaveData.current.activeStyles[ 0 ] = 999;
        SaveData.current.activeStyles[ 1 ] = 999;
        SaveData.current.activeStyles[ 2 ] = 999;
    }
    
    #region HasCharacter
    /// <summary>
    /// Scans every slot and returns on the first match; after ClearActiveCharacters,
    /// CharacterIsActive(0) returns true because the cleared slots hold 0.
    /// </summary>
    public static bool CharacterIsActive( int characterId )
    {
        for( int i = 0; i < SaveData.current.activeCharacters.Length; i++ )
        {
            if( SaveData.current.activeCharacters[ i ] == characterId )
            {
                return true;
            }
        }                
        
        return false;
    }
    
    public static bool StyleIsActive( int styleId )
    {
        for( int i = 0; i < SaveData.current.activeStyles.Length; i++ )
        {
            if( SaveData.current.activeStyles[ i ] == styleId )
            {
                return true;
            }
        }                
        
        return false;
    }
    
    public static bool SporkCollected( int levelId )
    {
        return SaveData.current.sporksCollected.Contains( levelId );
    }
    
    public static bool CupCollected( int levelId )
    {
        return SaveData.current.cupsCollected.Contains( levelId );
    }
    
    public static bool ShipCollected( int levelId )
    {
        return SaveData.current.shipsCollected.Contains( levelId );
    }
    
    /// <summary>
    /// Adds only if the level is absent, so collecting the same spork twice leaves one entry.
    /// </summary>
    public static void CollectSpork( int levelId )
    {
        if( !SaveData.current.sporksCollected.Contains( levelId ) )
            SaveData.current.sporksCollected.Add( levelId );
    }
    
    public static void CollectShip( int levelId )
    {
        if( !SaveData.current.shipsCollected.Contains( levelId ) )
        {
            SaveData.current.shipsCollected.Add( levelId );
        }
            
        // With numberOfCollectables 3, the third distinct ship unlocks character 10. Because the
        // test is >=, every later call, even for a level already collected, runs the unlock and
        // SetCharacter again.
        if( SaveData.current.shipsCollected.Count >= numberOfCollectables )
        {
            print( "Unlock Ship" );
            // UnlockCharacter does nothing after the first time, but SetCharacter below still
            // runs.
            UnlockCharacter( 10 );
            
            // Needs a scene object named _CharacterManager that has a CharacterManager.
            GameObject.Find( "_CharacterManager" ).GetComponent< CharacterManager >().SetCharacter( 10 );
        }
    }
    
    public static void CollectCup( int levelId )
    {
        if( !SaveData.current.cupsCollected.Contains( levelId ) )
            SaveData.current.cupsCollected.Add( levelId );
    }
    
    public static void AddStamps( int numberOfStamps )
    {
        SaveData.current.stamps += numberOfStamps;
        
        SetStampLabel();
    }
    
    public static void RemoveStamps( int numberOfStamps )
    {
        // The label is not refreshed here; it shows the new count after the next SetStampLabel,
        // AddStamps or level load.
        SaveData.current.stamps -= numberOfStamps;
    }
    
    public static bool OverworldSecretUnlocked( int secretId )
    {
        return SaveData.current.overworldSecrets.Contains( secretId );
    }
    
    public static void SetStampLabel()
    {
        if( StampLabelNotNull() )
            labelStamps.text = SaveData.current.stamps.ToString();
    }
    
    /// <summary>
    /// Returns whether the stamp label can be used. A destroyed label compares equal to null
    /// through Unity's equality operator, so after a scene change the label is found again. If Find
    /// returns null, GetComponent throws NullReferenceException, which is caught to return false.
    /// The lookup is then tried again on the next call.
    /// </summary>
    private static bool StampLabelNotNull()
    {
        if( labelStamps == null )
        {
            try
            {
                labelStamps = GameObject.Find( "labelStamps" ).GetComponent< UILabel >();
                
                return true;
            }
            catch( System.NullReferenceException )
            {
                return false;
            }
        }
        
        return true;
    }
    
    public static void UnlockStyle( int styleId )
    {
        if( !SaveData.current.unlockedStyles.Contains( styleId ) )
            SaveData.current.unlockedStyles.Add( styleId );
    }
    
    /// <summary>
    /// The CharacterManager is told only on the first unlock of an id; repeated calls change
    /// nothing.
    /// </summary>
    public static void UnlockCharacter( int characterId )
    {
        if( !SaveData.current.unlockedCharacters.Contains( characterId ) )
        {
            SaveData.current.unlockedCharacters.Add( characterId );
        
            CharacterManager characterManagerInstance = GameObject.Find( "_CharacterManager" ).GetComponent< CharacterManager >();
            characterManagerInstance.UnlockCharacter( characterId );
        }
    }
    #endregion
}
