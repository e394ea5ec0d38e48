/*
 * Player bullets entering the trigger call Hit, which sets flashing, starts the Flash coroutine
 * alternating red and white, spawns the hit effect and spends one life; at zero, the destroy
 * effect plays and the object deactivates. Update then starts a 0.1-second timeout that restores
 * white and clears flashing, which ends the Flash loop.
 */
using UnityEngine;
using System.Collections;

public class Destructable : MonoBehaviour 
{
	public Transform effectPoint;
	public bool flashing = false;
	public bool flashTimeoutActive = false;
	public Color[] colors = { Color.red, Color.white };
	public string effectHit;
	public string effectDestroy;
	public int containerLife = 3;

	void Update()
	{
		if (flashing && !flashTimeoutActive)
		{
			StartCoroutine(BeginTimeout());
		}
	}

	IEnumerator BeginTimeout()
	{
		flashTimeoutActive = true;
		yield return new WaitForSeconds(0.1f);
		renderer.material.color = Color.white;
		flashing = false;
		flashTimeoutActive = false;
	}
	
	public IEnumerator Flash(float intervalTime)
	{
		int index = 0;
		while(flashing)
		{
			// Only the first two colors are used, swapping on each interval.
			renderer.material.color = colors[index % 2]; 
			index++;
			yield return new WaitForSeconds(intervalTime);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("PlayerBullet"))
		{
			Hit();
			other.GetComponent<EnemyCollision>().destroyThis = true;
		}
	}
	void Hit()
	{
		flashing = true;
		StartCoroutine(Flash(0.05f));
		EffectManager.CreateEffect(effectHit, effectPoint);
		containerLife--;

		if (containerLife <= 0)
		{
			Explode();
		}
	}
	void Explode()
	{
		EffectManager.CreateEffect(effectDestroy, effectPoint);
		gameObject.SetActive(false);
	}
}
