/*
 * Counts killed organs; after each kill it passes the new total to CheckActivation on every listed
 * hand.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossControllerOrgan : MonoBehaviour
{
	public List<LifeEnemyOrgan> lstOrgans = new List<LifeEnemyOrgan>();
	public List<EnemyBossHand> lstHands = new List<EnemyBossHand>();
	public int organsKilled;

	public void KillOrgan()
	{
		organsKilled++;

		foreach(EnemyBossHand hand in lstHands)
		{
			hand.CheckActivation(organsKilled);
		}
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		
	}
}
