/*
 * Turns a PlayerAttackAuto component on while this component is enabled and off while it is
 * disabled. When no reference is assigned, it finds one on the object named by enableOn.
 */
using UnityEngine;

public class AutoAttack : MonoBehaviour
{
	public PlayerAttackAuto attackAuto;
	public string enableOn = "chesterChegami";
	
	void OnEnable()
	{
		if(AttackCompNotNull())
		{
			attackAuto.enabled = true;
		}
	}
	void OnDisable()
	{
		if(AttackCompNotNull())
		{
			attackAuto.enabled = false;
		}
	}

	/// <summary>
	/// Returns true when attackAuto is already set. Otherwise it looks up the enableOn object and,
	/// if that object is active, caches its PlayerAttackAuto and returns true. It returns false
	/// when the object is inactive or missing; a missing object throws a NullReferenceException,
	/// which is caught here.
	/// </summary>
	bool AttackCompNotNull()
	{
		if(attackAuto == null)
		{
			try
			{
				if(GameObject.Find(enableOn).activeInHierarchy)
				{
					attackAuto = GameObject.Find(enableOn).GetComponent<PlayerAttackAuto>();
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(System.NullReferenceException)
			{
				return false;
			}
		}
		else
		{
			return true;
		}
	}
}
