using UnityEngine;

public class PlayerExp : MonoBehaviour 
{
    /// <summary>
    /// Cumulative XP thresholds. Index n is the XP needed to reach level n + 1, e.g. 75 reaches
    /// level 2.
    /// </summary>
    public static int[] expLevels = { 0, 75, 250, 750, 1500 };
    
    public int currentExp;
    public int currentLevel = 1;
    
    public UISlider xpBar;
    public UILabel levelLabel;
    
    void OnLevelWasLoaded()
    {
        StartLevel();
    }
    
	// Use this for initialization
	void Start () 
    {
        StartLevel();
	}
    
    public void StartLevel()
    {
    }
    
    public void AddExp( int exp )
    {
        currentExp += exp;        
        CheckLevel();
        UpdateExpBar();
    }
    
    public void UpdateLevel()
    {
        levelLabel.text = "Lv." + currentLevel ;
    }
    
    public void UpdateExpBar()
    {
        if( xpBar == null )
        {
            StartLevel();
        }
        
        // Example at level 2 with 150 XP: (150 - 75) / (250 - 75) = 0.43. The last level has no next
        // threshold, so its bar stays full.
        xpBar.sliderValue = currentLevel < expLevels.Length ? ( (float)currentExp - (float)expLevels[ currentLevel - 1 ] )
            / (float)( expLevels[ currentLevel ] - expLevels[ currentLevel - 1 ] ) : 1;
    }
    
    public void CheckLevel()
    {
        // Raises at most one level per call, even if a gain passes two thresholds, and none past the
        // last threshold.
        if( currentLevel < expLevels.Length && currentExp >= expLevels[ currentLevel ] )
        {
            currentLevel++;
            UpdateLevel();
        }
    }
}
