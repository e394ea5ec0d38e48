/*
 * Base class for pooled effects. On spawn it schedules EndEffect after lifetime and sets the
 * starting rotation. Each frame it ends the effect if CheckActive returns false, and subclasses
 * can override CheckActive.
 */
using UnityEngine;

public class Effect : MonoBehaviour {	
	public bool		randomStartRotation;
	public bool 	ignoreParentRotation;
	
	public float 	lifetime;
	
	protected virtual void Start () {
		OnSpawned();
	}
	
	protected virtual void Update () {
		if (!CheckActive()) EndEffect();
	}
	
	protected virtual bool CheckActive () {
		return true;
	}
	
	protected virtual void EndEffect () {
		// The effect needs a parent transform. The parent gets MinusChild, which EffectParant
		// counts down, and this object gets EffectEnd.
		transform.parent.SendMessage("MinusChild", SendMessageOptions.DontRequireReceiver);
		transform.SendMessage("EffectEnd", SendMessageOptions.DontRequireReceiver);
	}
	
	protected virtual void OnSpawned() {
		// Start repeats this on a first spawn; one end is kept, or the parent counts this child twice.
		CancelInvoke("EndEffect");
		// A lifetime of 0 or less schedules no timed end.
		if (lifetime > 0) Invoke("EndEffect", lifetime);
		if (ignoreParentRotation) {
			transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		} else if (randomStartRotation) {
			// The int Random.Range gives a z angle from -360 to 359 degrees.
			transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(-360, 360)));
		}
	}
}
