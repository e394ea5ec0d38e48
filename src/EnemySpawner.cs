using UnityEngine;

/// <summary>
/// Placed in scenes; it runs no behaviour.
/// </summary>
public class EnemySpawner : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
