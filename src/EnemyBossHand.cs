using UnityEngine;

/// <summary>
/// A hand of the organ boss; it wakes once enough organs are killed.
/// </summary>
public class EnemyBossHand : MonoBehaviour {

	public int organsToActivate = 1;
	public GameObject hand;
	public bool activated;

	public void CheckActivation (int organsKilled) {
		if (!activated && organsKilled >= organsToActivate) {
			activated = true;
			hand.SetActive(true);
		}
	}
}
