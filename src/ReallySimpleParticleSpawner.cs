/*
 * Spawns prefab from the named pool at this position and rotation at start, then every
 * spawnInterval seconds while the coroutine keeps running.
 */
using UnityEngine;
using System.Collections;

public class ReallySimpleParticleSpawner : MonoBehaviour 
{
	public string poolName;
	public ParticleSystem prefab;
	public float spawnInterval=1;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine( ParticleSpawner() );
	}
	
	IEnumerator ParticleSpawner()
	{
		while( true )
		{
			PoolManager.Pools[ poolName ].Spawn( prefab, transform.position, transform.rotation );
			yield return new WaitForSeconds( spawnInterval );
		}
		
	}
}
