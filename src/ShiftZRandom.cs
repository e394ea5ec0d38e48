using UnityEngine;

public class ShiftZRandom : MonoBehaviour {
	
	public float shiftRange = 1f;
	
	// Use this for initialization
	void Awake () {
		Shift();
	}
	
	void OnSpawned(){
		Shift();
	}
	
	/// <summary>
	/// Offsets accumulate, because each spawn shifts from the current position, not the original.
	/// </summary>
	void Shift(){
		transform.position += new Vector3(0f, 0f, Random.Range(-shiftRange, shiftRange));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
