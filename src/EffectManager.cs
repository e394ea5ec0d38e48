/*
 * Static front for pooled effects and camera feedback. Start stores the instance and finds the
 * shake, slow-time, field-of-view and rotation components by scene object name. Until then those
 * statics are null, except that CameraShake looks them up again on demand. DeathEffect also needs
 * the instance, because it schedules its own reset through it.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
	
	public static	SlowTime 	slowTime;
	public          static      LerpFOV     lerpFOV;
	public          static      LerpFOV     lerpFOVBg;
    public          static      LerpRotation     lerpRot;
    public          static      LerpRotation     lerpRotBg;
	
	private	static	CameraShake	camShake = null;
	static	EffectManager	instance;
	
	
	
	
	void Start () {
		instance = this;
		GrabComponents();
	}
	
	static void GrabComponents () {
		// GameObject.Find returns null for a missing name, and the following GetComponent call
		// would then throw.
		camShake = GameObject.Find("CameraContainer").GetComponent<CameraShake>();
		slowTime = GameObject.Find("_StyleManager").GetComponent<SlowTime>();
        lerpFOV = Camera.main.GetComponent<LerpFOV>();
        lerpRot = Camera.main.GetComponent<LerpRotation>();
        lerpRotBg = GameObject.Find("Background Camera").GetComponent<LerpRotation>();
        lerpFOVBg = GameObject.Find("Background Camera").GetComponent<LerpFOV>();
    }
	
	public static void CreateEffect (string effectName, Transform transform) {
		// effectName must be a prefab key in the Effect pool. The effect copies the transform's
		// position and rotation but is not parented to it.
		PoolManager.Pools["Effect"].Spawn(PoolManager.Pools["Effect"].prefabs[effectName], transform.position, transform.rotation);
	}
	
	public static void CameraShake (float shakeStrength) {
		if (camShake == null) GrabComponents();
		// The strength is divided by 5, so 10 becomes 2.
		camShake.Shake(shakeStrength/5);
	}
    public static bool deathAnimating;
	public static void DeathEffect () {
        // Guard stays set until EndDeathAnimation clears deathAnimating, when the effect ends.
        if (deathAnimating) // Fixes an issue where multiple effects intense the animation
            return;
        // Each ReturnLerp and EndDeathAnimation is timed at 2.5 s, so the views begin to return
        // just as the guard clears.
        deathAnimating = true;
        lerpFOV.StartLerp(15f);
        lerpFOV.Invoke("ReturnLerp", 2.5f);
        lerpFOVBg.StartLerp(15f);
        lerpFOVBg.Invoke("ReturnLerp", 2.5f);
        // The main camera rolls to +160 degrees and the background camera to -160 degrees, so the
        // two turn in opposite directions.
        lerpRot.StartLerp(Quaternion.Euler(new Vector3(0f, 0f, 160f)));
        lerpRot.Invoke("ReturnLerp", 2.5f);
        lerpRotBg.StartLerp(Quaternion.Euler(new Vector3(0f, 0f, -160f)));
        lerpRotBg.Invoke("ReturnLerp", 2.5f);
		slowTime.ChangeTime(0.5f);
		Blackout.StartFadeToBlack(0.5f);
        instance.Invoke("EndDeathAnimation", 2.5f);
	}
    void EndDeathAnimation() {
        deathAnimating = false;
    }
	public static void ResetTime () {
		slowTime.ResetTime();
	}
	
	void Update () {
	}
}
