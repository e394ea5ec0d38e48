/*
 * Wakes a group of critters when the player enters this trigger and sends them back to Idle when
 * the player leaves. Start gathers the critters from children and grandchildren before any trigger
 * event uses the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CritterTrigger : MonoBehaviour 
{
	
	public List<CritterBase> critterBase;
	private bool activated;
	
	void Start () 
	{	
		for(int a = 0; a < gameObject.transform.childCount; a++) 
		{
			GameObject firstObj = gameObject.transform.GetChild(a).gameObject;
			CritterBase critter = null;
			critter = firstObj.GetComponent<CritterBase>();
			// A child holding a CritterBase is taken as is; only children without one have their
			// own children searched.
			if(critter!=null) 
			{
				critterBase.Add(critter);
				critter = null;
			} 
			else
			{
				for(int b = 0; b < firstObj.transform.childCount; b++)
				{
					GameObject secondObj = firstObj.transform.GetChild(b).gameObject;
					critter = secondObj.GetComponent<CritterBase>();
					if(critter!=null) 
					{
						critterBase.Add(critter);
						critter = null;
					}
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		// The flag stops repeated player entries from resending Move until the player has left.
		if(activated) return;
		if(other.CompareTag ("Player"))
		{
			activated = true;
			SetState(CritterBase.State.Move);	
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if(other.CompareTag ("Critter"))
			other.SendMessage("ExitTrigger");
		
		if(other.CompareTag ("Player"))
		{
			activated = false;
			SetState(CritterBase.State.Idle);	
		}
	}
	
	void SetState(CritterBase.State state) 
	{
		for(int a = 0; a < critterBase.Count; a++) 
		{
			critterBase[a].SendMessage("Activated", SendMessageOptions.DontRequireReceiver);
			critterBase[a].state = state;	
		}
	}
}
