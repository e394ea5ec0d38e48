using UnityEngine;

/// <summary>
/// Adds no behaviour; its Start and Update run the base ones.
/// </summary>
public class PlayerAttackSpecialShip : PlayerAttackSpecial 
{
	// Use this for initialization
	void Start () 
    {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () 
    {
		base.Update();
	}
}
