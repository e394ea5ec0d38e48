using UnityEngine;

public class ItemRotateBob : MonoBehaviour
{
	
	public int loops;
	public float speed = 80;
	public float loopLength = 2; // time it takes to rotate once, in seconds
	Quaternion originalRotation;
	float startSpeed;
	float startLoopLength;
	public bool enabled;

	// To allow the first animation loop to be quicker
	bool firstLoop = true;
	
	void Awake(){
		startSpeed = speed;
		startLoopLength = loopLength;
	}
	
	void OnEnable(){
		originalRotation = transform.localRotation;
		
		// Each enable scales the set speed and loopLength afresh, so they do not shrink further.
		speed = startSpeed * Random.Range(0.75f,1);
		loopLength = startLoopLength * Random.Range(0.75f,1);
		
		StopAllCoroutines();
		StartCoroutine("SwitchDirection");
		enabled = true;
	}
	
	void OnDisable(){
		enabled = false;
	}
	
	void Update(){
		if (enabled){
			transform.Rotate(speed * Time.deltaTime, 0, 0);
		}
	}
	
	public void Reset(){
		transform.localRotation = originalRotation;
		// Cancelling first leaves only one scheduled SwitchDirection chain.
		CancelInvoke("SwitchDirection");
		SwitchDirection();
	}
	
	void SwitchDirection(){
		loops++;
		speed *= 1;
		
		// The first interval is half length, e.g. a 2 s loop gives 1 s, then 2 s each time.
		if (firstLoop){
			Invoke("SwitchDirection", loopLength / 2);
			firstLoop = false;	
		} else {
			Invoke("SwitchDirection", loopLength);
		}
	}
}
