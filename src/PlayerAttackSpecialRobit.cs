using UnityEngine;

public class PlayerAttackSpecialRobit : PlayerAttackSpecial 
{
    public GameObject robitBuddy;	// shouldn' be instantiated, probably better to keep the Object and change positions

    public string summonSound = "chester_bitSummon";

    /// <summary>
    /// Reuses one buddy object. It is moved to the player, activated and set to 50 life before the
    /// base spends energy.
    /// </summary>
    protected override void LaunchAttack()
    {
        // change Position & activate Buddy
        robitBuddy.transform.position = this.transform.position;
        robitBuddy.SetActive( true );
        robitBuddy.GetComponent< LifeFollower >().SetLife( 50 );
        
        // play summon sound effect
        AudioController.Play( summonSound, transform );

        // launch the attack
        base.LaunchAttack();
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Hides the buddy whenever this attack is disabled.
    /// </summary>
    void OnDisable()
    {
        robitBuddy.SetActive( false );
    }
}
