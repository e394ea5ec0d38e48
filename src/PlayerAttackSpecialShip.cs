using UnityEngine;

/// <summary>
/// Adds no behaviour; its Start and Update are empty.
/// </summary>
public class PlayerAttackSpecialShip : PlayerAttackSpecial 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
