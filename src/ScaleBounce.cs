/*
 * Each time the object is enabled, it scales from zero to one with a 0.4-second bounce.
 */
using UnityEngine;

public class ScaleBounce : MonoBehaviour {

	void OnEnable () 
	{
		transform.localScale *= 0;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1,1,1), "easetype", iTween.EaseType.easeOutBounce, "time", 0.4f));
	}
}
