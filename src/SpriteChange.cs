/*
 * Swaps an object's texture when the global style changes, playing a short transition around the
 * swap. Start detects whether the object carries a tk2d sprite, a tk2d animated sprite or a
 * GUITexture, and otherwise treats it as a textured plane. It also records the starting position
 * and rotation. While Idle, Update polls StyleManager.currentStyle; a change calls StartChange,
 * which sets the Changing state after changeDelay. In Changing, an off-screen object swaps at
 * once, while a visible one starts an iTween move, rotation or fade whose completion callback
 * calls SwitchSprite and tweens back. The visibility flag is kept by Unity's OnBecameVisible and
 * OnBecameInvisible callbacks.
 */
using UnityEngine;
using System.Collections;

public class SpriteChange : MonoBehaviour {
	tk2dSprite sprite;
	tk2dAnimatedSprite animatedSprite;
    GUITexture guiTexture;
    /// <summary>
    /// Starts true so an object that has not yet been rendered swaps instantly, without animating.
    /// </summary>
    bool offScreen = true;

    public bool animated;
    public float changeDelay;
    /// <summary>
    /// World units moved by MoveSprite, times the direction modifier: Front passes -2, giving 4
    /// units along negative z.
    /// </summary>
    public int changeDistance = 2;
    /// <summary>
    /// Start multiplies this by a random 0.9–1.1, so 0.3 becomes 0.27–0.33 and objects sharing a
    /// base time get slightly different durations.
    /// </summary>
    public float changeTimeBase = 0.3f;
    public iTween.EaseType easeIn = iTween.EaseType.easeInExpo;
    public iTween.EaseType easeOut = iTween.EaseType.spring;


    string nameCollection;
	string nameSprite;


	/// <summary>
	/// Style this object has adopted; it starts at 0, the same as StyleManager.currentStyle's
	/// initial value.
	/// </summary>
	int styleCurrent;
	bool changing = false;
	float changeTime;
	Vector3 origLocation;
	Vector3 origRotation;
	
	public State state;
	public enum State {Idle, Changing}

    public Type type;
    public enum Type { Sprite, AnimatedSprite, GUITexture, Plane}

    public ChangeType changeOverride;
	/// <summary>
	/// Per-object choice of transition; Default defers to StyleManager.changeType.
	/// </summary>
	public enum ChangeType {Default, SideBottom, SideRight, Flip, Fade, NoAnimation}

	void OnBecameVisible()
    {
        offScreen = false;
    }

    void OnBecameInvisible()
    {
        offScreen = true;
    }

    void Start () {
		// Each assignment doubles as a Unity null check, so the first component found in this
		// order decides the type.
		if (sprite = GetComponent<tk2dSprite>()) {
			type = Type.Sprite;
			// Splits the collection name on its first-character separator "_" and keeps the part
			// before it, e.g. "forest_hd" gives "forest".
			nameCollection = sprite.Collection.name.Split ("_" [0]) [0];
			nameSprite = sprite.CurrentSprite.name;
		} else if (animatedSprite = GetComponent<tk2dAnimatedSprite>()) {
			type = Type.AnimatedSprite;
			nameCollection = animatedSprite.Collection.name.Split ("_" [0]) [0];
			nameSprite = animatedSprite.CurrentSprite.name;
        } else if (guiTexture = GetComponent<GUITexture>()) {
            type = Type.GUITexture;
            nameCollection = string.Empty;
            nameSprite = string.Empty;
        }
        else {
            type = Type.Plane;
            nameCollection = string.Empty;
            nameSprite = string.Empty;
        }

        // Absolute position that MoveSpriteBack returns to, so any offset from the outward move is
        // undone exactly.
        origLocation = transform.position;
		origRotation = transform.rotation.eulerAngles;
		changeTime = changeTimeBase * Random.Range(0.9f, 1.1f);
	}

	void Update() {
		switch (state) {
		case State.Idle:
			UpdateIdle();
			break;
		case State.Changing:
			UpdateChanging();
			break;
		}
	}

    void UpdateIdle() {
        // StartChange updates styleCurrent at once, so this test does not fire again while the
        // changeDelay wait is pending.
        if (styleCurrent != StyleManager.currentStyle)
        { StartChange(StyleManager.currentStyle); }
    }

    void UpdateChanging() {
        // Invisible objects skip the animation and are Idle again in the same frame.
        if (offScreen)
        {
            SwitchSprite();
            state = SpriteChange.State.Idle;
        }
        else
        {
		    // Maps the global change type to a move or half-turn; the sign of the modifier picks
		    // the direction along the axis.
		    if (changeOverride == ChangeType.Default) { 
                switch (StyleManager.changeType) {
                    case StyleManager.ChangeType.Flip:
                        RotateSprite("x",-1);
                        break;
                    case StyleManager.ChangeType.Spin:
                        RotateSprite("y",-1);
                        break;
                    case StyleManager.ChangeType.Rotate:
                        RotateSprite("z", -1);
                        break;
                    case StyleManager.ChangeType.SideLeft:
                        MoveSprite("x", -1);
						break;
                   case StyleManager.ChangeType.SideRight:
                        MoveSprite("x", 1);
						break;
                    case StyleManager.ChangeType.SideTop:
                        MoveSprite("y", 1);
						break;
                    case StyleManager.ChangeType.SideBottom:
                        MoveSprite("y", -1);
						break;
                    case StyleManager.ChangeType.Front:
                        MoveSprite("z", -2);
						break;
                    case StyleManager.ChangeType.Back:
                        MoveSprite("z", 2);
						break;
                    default:
                        break;
                }
            } else {
                switch (changeOverride) {
                    case ChangeType.Flip:
                        RotateSprite("x", -1);
                        break;
                    case ChangeType.SideBottom:
                        MoveSprite("y", -3);
                        break;
                    case ChangeType.SideRight:
                        MoveSprite("y", -1);
                        break;
                    case ChangeType.Fade:
                        FadeSprite();
                        break;
                    case ChangeType.NoAnimation:
                        // Swaps after changeTime with no movement, so the timing still matches the
                        // animated objects.
                        Invoke("NoAnimationChange", changeTime);
                        break;
                }
            }
        }
	}

	void MoveSprite(string direction, int dirMod) {
        // MoveBy shifts relative to the current world position; iTween calls MoveSpriteBack on
        // this GameObject when the outward move ends.
        iTween.MoveBy(gameObject, iTween.Hash(direction, dirMod * changeDistance, "space", Space.World, "Time", changeTime, "easeType", easeIn, "onComplete", "MoveSpriteBack"));
    }

	void MoveSpriteBack() {
		SwitchSprite();
		iTween.MoveTo (gameObject, iTween.Hash("position", origLocation, "space", Space.World, "Time", changeTime, 
												"easeType", easeOut, "onComplete", "SetIdle"));
		// Idle is set when the return tween starts, not when it ends; SetIdle sets it again on
		// completion.
		state = SpriteChange.State.Idle;
	}

	void FadeSprite ()
    {
        print(gameObject.name + "FadeSprite()");
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0f, "Time", changeTime, "onComplete", "FadeSpriteBack"));
	}

    void FadeSpriteBack ()
    {
        SwitchSprite();
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1f, "Time", changeTime));
        state = SpriteChange.State.Idle;
    }

    void NoAnimationChange ()
    {
        SwitchSprite();
        state = SpriteChange.State.Idle;
    }

	void RotateSprite(string axis, int dirMod) {
		// Adds a half-turn about the given axis, then passes the axis name to RotateSpriteBack
		// through onCompleteParams so the return turn uses the same axis.
		iTween.RotateAdd (gameObject, iTween.Hash (axis, dirMod * 180, "Time", changeTime, "easeType", easeIn, "onComplete", "RotateSpriteBack", "onCompleteParams", axis));
	}

	void RotateSpriteBack(string axis) {
		SwitchSprite();
		iTween.RotateAdd (gameObject, iTween.Hash (axis, -180, "Time", changeTime, "easeType", easeOut, "onComplete", "CheckRotation"));
		state = SpriteChange.State.Idle;
	}
	void CheckRotation() {
		// After the two half-turns, the Euler angles can differ slightly from the recorded ones,
		// so the rotation is snapped back to the original.
		if (gameObject.transform.rotation.eulerAngles != origRotation) {
			ResetRotation();
		}
	}
	void ResetRotation() {
		gameObject.transform.rotation = Quaternion.Euler(origRotation.x, origRotation.y, origRotation.z);
	}
	void SetIdle() {
		state = State.Idle;
	}

	public void StartChange(int styleNew) {
		// Records the new style before the delay so that SwitchSprite later loads textures for it.
		styleCurrent = styleNew;
		Invoke("ReallyStartChange", changeDelay);
    }
    public void ReallyStartChange ()
    {
        state = State.Changing;
    }

	/// <summary>
	/// GUITexture and Plane objects look up a texture by their GameObject name and styleCurrent;
	/// GetPlaneTexture throws if that style or name was never collected.
	/// </summary>
	void SwitchSprite() {
		switch (type) {
		case Type.Sprite:
			try	{
			}
			catch (System.Exception) {
				print ("ERROR: Collection:" + nameCollection + " / Style: " + styleCurrent + " / Sprite " + nameSprite);	
			}
			break;
		case Type.AnimatedSprite:
			break;
        case Type.GUITexture:
            guiTexture.texture = StyleManager.GetPlaneTexture(gameObject.name, styleCurrent);
            break;
        case Type.Plane:
            // Reading renderer.material gives this renderer its own material instance, so only
            // this object's texture changes.
            renderer.material.mainTexture = StyleManager.GetPlaneTexture(gameObject.name, styleCurrent);
            break;
		}
	}

	
	/// <summary>
	/// Coroutine guarded by changing, so starting it while a run is active does nothing; it clears
	/// the flag and goes Idle one frame later.
	/// </summary>
	IEnumerator SwitchMove(Vector3 pointA, Vector3 pointB, float time) {
		if (changing == false) {
			changing = true;
			
			iTween.MoveTo (gameObject, pointB, time); //create the copy going from start to finish
			SwitchSprite();
			iTween.MoveTo (gameObject, pointA, time); //send the copy back to the start
			
			yield return 0;
			changing = false;
			state = State.Idle;
		}
	}
	
	/// <summary>
	/// t grows by deltaTime/time each frame: with time 0.3 at 60 fps, that is about 0.056 per
	/// frame, or roughly 18 frames to turn to pointB. The sprite swaps there, and it takes the same
	/// again to turn back.
	/// </summary>
	IEnumerator SwitchRotate(Quaternion pointB, float time) {
		Quaternion pointA = transform.rotation;
		if (changing == false) {
			changing = true;
			float t = 0;
			while (t < 1) {
				t += Time.deltaTime / time;
				transform.rotation = Quaternion.Slerp(pointA, pointB, t);
				yield return 0;
			}
			SwitchSprite ();
			t = 0;
			while (t < 1) {
				t += Time.deltaTime / time;
				transform.rotation = Quaternion.Slerp (pointB, pointA, t);
				yield return 0;
			}
			changing = false;
			state = State.Idle;
		}
	}
}
