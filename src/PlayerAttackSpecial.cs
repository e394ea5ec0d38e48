using UnityEngine;

/// <summary>
/// Attack that spends energy, which refills at rechargeRate per second up to energyMax.
/// </summary>
public class PlayerAttackSpecial : PlayerAttack 
{
    public UISlider energySlider;
    public int attackCost=10;
    
    public float energy = 10;
    public int energyMax = 10;
    public float rechargeRate=5;
    
    public string alertText = string.Empty;
    
    protected override void Start()
    {
        UpdateEnergySlider();
        
        base.Start();
    }
    
    protected override void CheckAttack()
    {
        // Needs the full cost. Otherwise it plays a block sound and shakes the slider instead. With
        // the cost, it waits out the base cooldown, as the base would not fire before.
        if( attackCost <= energy )
        {
            if( delayCounter <= 0 )
            {
                LaunchAttack();
            }
        }
        else
        {
            AudioController.Play( "block" );
            
            iTween.ShakeRotation( energySlider.gameObject, iTween.Hash( "z", 30, "time", 0.50f ) );
        }
    }
    
    protected override void LaunchAttack()
    {
        AlertManager.SetGiantAlert( alertText, Color.white );
        
        energy -= attackCost;
        
        UpdateEnergySlider();
        
        base.LaunchAttack();
    }
    
	public override void Update () 
    {
		RechargeEnergy();
		base.Update();
	}
    
    protected virtual void RechargeEnergy()
    {
        if( energy < energyMax )
        {
            // energy can end slightly above energyMax, e.g. 9.95 + 5 * 0.02 = 10.05.
            energy += rechargeRate * Time.deltaTime;
        
            UpdateEnergySlider();
        }
    }
    
    protected virtual void UpdateEnergySlider()
    {
        // Fraction of the maximum, e.g. 5 / 10 gives 0.5. energy is a float, so this is float
        // division.
        energySlider.sliderValue = energy/energyMax;
    }
}
