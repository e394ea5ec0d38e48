/*
 * Loops a coroutine that spawns a random cloud prefab from the "Cloud" pool near this object. Each
 * spawn picks a random vertical offset and one of three depth layers.
 */
using UnityEngine;
using System.Collections;

public class CloudSpawner : MonoBehaviour {

	public	string[]		cloudNames;
	private	int				numberOfClouds;
	
	public	float			spawnRate = 4;
	
	
	
	void Start () {
		numberOfClouds = cloudNames.Length;
		
		
		StartCoroutine(SpawnCloud());
	}
	
	void Update () {
	}
	
	IEnumerator SpawnCloud () {
		while(true) {
			// The wait is 0.75x to 1.5x spawnRate, so a rate of 4 gives a wait of 3 to 6 seconds.
			yield return new WaitForSeconds(Random.Range(spawnRate*0.75f, spawnRate*1.5f));
			
			
			// The int range gives 0 to 5. Value 5 gives z 0 (1 in 6), values 3 and 4 give z 30 (2
			// in 6), and values 0 to 2 give z 15 (3 in 6).
			int		randomPlace = Random.Range(0, 6);
			
			float	spawnZ;
			
			if (randomPlace >= 5) {
				spawnZ = 0;
			} else if (randomPlace >= 3) {
				spawnZ = 30;
			} else {
				spawnZ = 15;
			}
			
			// The int Random.Range gives a y offset from -10 to 9.
			PoolManager.Pools["Cloud"].Spawn(PoolManager.Pools["Cloud"].prefabs[ cloudNames[Random.Range(0, numberOfClouds)] ], transform.position + new Vector3(0, Random.Range(-10, 10), spawnZ), Quaternion.identity);
		}
	}
}
