/*
 * Gathers the children of a sibling object named bulletPool and hands them out in turn. SetBullet
 * copies the given pose onto the next bullet, activates it and sends it Reset.
 */
using UnityEngine;

public class BulletPool : MonoBehaviour {
	int currentBullet;
	GameObject[] pooledBullets;
	
	void Start () {	
		pooledBullets = new GameObject[transform.parent.FindChild("bulletPool").childCount];	

		int i = 0;
		foreach (Transform child in transform.parent.FindChild("bulletPool")) {						
			pooledBullets[i] = child.gameObject;					
			i++;			
		}		
	}
	
	public void SetBullet (Transform bulletTransform) {
		pooledBullets[currentBullet].transform.position = bulletTransform.position;
		pooledBullets[currentBullet].transform.rotation = bulletTransform.rotation;
		
		pooledBullets[currentBullet].SetActive(true);
		
		pooledBullets[currentBullet].SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		
		
		// The index wraps after the last bullet, so 3 bullets are used in the order 0, 1, 2, 0. A
		// bullet that is still active gets reused.
		if (currentBullet + 1 >= pooledBullets.Length) {
			currentBullet = 0;
		} else {
			currentBullet++;
		}		
	}
	
		
}
