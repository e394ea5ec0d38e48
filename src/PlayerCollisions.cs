/*
 * Caches the player's Life component when it starts. Its Update and trigger handler do nothing.
 */
using UnityEngine;

public class PlayerCollisions : MonoBehaviour
{
	Life playerLife;
	void Start ()
	{
		playerLife = GetComponent<Life>();
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter (Collider other)
	{
	}
}
