/*
 * Recycles a fixed ring of stamp objects found under the sibling stampPool. SetStamp moves the
 * next stamp to a given position, activates it, sends it reset messages and advances the index,
 * wrapping to 0, so the oldest stamp is reused once all are out.
 */
using UnityEngine;

public class ItemPool : MonoBehaviour {
	
	private int currentStamp;
	private ItemStamp[] pooledStamps;
	
	// Use this for initialization
	void Start () {
		pooledStamps = new ItemStamp[transform.parent.FindChild("stampPool").childCount];
		int i = 0;
		foreach (Transform child in transform.parent.FindChild("stampPool")) {
			pooledStamps[i] = child.FindChild("stampData").GetComponent<ItemStamp>();
			i += 1;
		}
	}
	
	public void SetStamp(Transform stampTransform) {
		ItemStamp stamp = pooledStamps[currentStamp];
		Transform stampParent = stamp.transform.parent.transform;
		
		stampParent.position = stampTransform.position;
		stampParent.gameObject.SetActive(true);
		stampParent.SendMessage("ResetItem");
		stamp.SendMessage("Reset");
		
		if (currentStamp+1 < pooledStamps.Length) {
			currentStamp+=1;
		} else {
			currentStamp = 0;
		}
	}
	
	public ItemStamp CurrentStamp() {
		return pooledStamps[currentStamp];
	}
}
