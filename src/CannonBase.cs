/*
 * Base cannon. It plays an optional prefire animation, then after prefireTime seconds plays the
 * fire animation and spawns bulletName from the "Bullet" pool at fireLocation. The spawn can wait
 * fireDelay seconds, and an effect can play at effectLocation. Subclasses override Fire or the
 * animation hooks to change where or when shots happen.
 */
using UnityEngine;

public class CannonBase : MonoBehaviour {

	public string bulletName = string.Empty;
	public string effectName = string.Empty;
	public Transform fireLocation;
	public Transform effectLocation;
	public string idleAnimation;
	public string fireAnimation;
	public string prefireAnimation;
	public float prefireTime = 0.5f;
	public float fireDelay;
	public tk2dAnimatedSprite sprite;
	public bool prefireStarted;

	protected bool hasFireAnimation;

	protected virtual void Start() {
		if(fireAnimation == null) {
			hasFireAnimation = false;
		}
		else {
			hasFireAnimation = true;
		}
	}

	private void Update() {
	}

	public void Prefire() {
		PrefireAnimation();
		// Invoke calls FireCannon by its string name, so renaming that method stops the delayed
		// shot.
		Invoke("FireCannon", prefireTime);
	}

	public void FireCannon() {
		FireAnimation();
		Fire();
		prefireStarted = false;
	}

	public virtual void PrefireAnimation() {
		if(prefireAnimation != null) {
			sprite.Play(prefireAnimation);
		}
	}

	protected virtual void FireAnimation() {
		if(hasFireAnimation) {
			sprite.Play(fireAnimation);
		}
	}

	protected virtual void Fire() {
		// A zero delay spawns in the same frame instead of scheduling the spawn.
		if(fireDelay == 0f) {
			CreateBullet();
		}
		else {
			Invoke("CreateBullet", fireDelay);
		}
	}

	protected virtual void CreateBullet() {
		PoolManager.Pools["Bullet"].Spawn(
			PoolManager.Pools["Bullet"].prefabs[bulletName],
			fireLocation.position, fireLocation.rotation);

		// An empty effectName skips the visual effect.
		if(effectName != string.Empty) {
			EffectManager.CreateEffect(effectName, effectLocation);
		}
	}

}
