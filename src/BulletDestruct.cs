/*
 * Once bulletLife is positive, deactivates the object that many seconds later. The activated flag
 * stops Update from starting a second timer while one is pending.
 */
using UnityEngine;
using System.Collections;

public class BulletDestruct : MonoBehaviour {
		
	public float bulletLife;
		
	private bool activated;

	void Start () {
		
	}
	
	void Update () {
		if (bulletLife > 0f && !activated) {
			StartCoroutine(StartDestruct());
		}
	}
	
	IEnumerator StartDestruct() {
		activated = true;
		yield return new WaitForSeconds(bulletLife);
		gameObject.SetActive(false);
			activated = false;
	}	
}
