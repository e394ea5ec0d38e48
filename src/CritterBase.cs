/*
 * Base state machine for critters. Update sends each frame to a virtual handler for the current
 * State. Idle checks for startling, Move checks both startling and resting, and Startle switches
 * to Move. The hooks are empty here, and subclasses fill them in.
 */
using UnityEngine;

public class CritterBase : MonoBehaviour {

	public enum State {Inactive, Idle, Move};
	public State state;

	protected virtual void Start() {

	}

	private void Update () {
		// Inactive does nothing here until a subclass overrides UpdateInactive or changes state.
		switch(state) {
		case State.Inactive:
			UpdateInactive();
			break;
		case State.Idle:
			UpdateIdle();
			break;
		case State.Move:
			UpdateMove();
			break;
		}
	}

	protected virtual void UpdateInactive() {

	}

	protected virtual void UpdateIdle() {
		CheckStartle ();
	}

	protected virtual void UpdateMove() {
		CheckStartle ();
		CheckRest();
	}

	protected virtual void CheckActivate() {

	}

	protected virtual void CheckStartle() {

	}

	public virtual void Startle() {
		state = State.Move;
	}

	protected virtual void CheckRest() {

	}

	protected virtual void BeginRest() {

	}

	public virtual void ExitTrigger() {
	}
}
