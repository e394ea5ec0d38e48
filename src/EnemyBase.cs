using UnityEngine;

/// <summary>
/// State machine base for enemies; subclasses override the update of each state. Every enemy
/// registers with ItemManager so a level reset puts it back where it started.
/// </summary>
public class EnemyBase : MonoBehaviour {

	public enum State {Inactive, Idle, Move};
	public State state = State.Move;
	public tk2dAnimatedSprite sprite;

	private Vector3 startPosition;
	private State startState;

	void Awake () {
		startPosition = transform.position;
		startState = state;
		if (sprite == null) {
			sprite = GetComponent<tk2dAnimatedSprite>();
		}
	}

	private void Update () {
		// The registry is replaced on each level load, so registration is checked every frame.
		if (!ItemManager.enemies.Contains(this)) {
			ItemManager.enemies.Add(this);
		}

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

	protected virtual void UpdateInactive () {
	}

	protected virtual void UpdateIdle () {
	}

	protected virtual void UpdateMove () {
	}

	public virtual void ResetLevel () {
		transform.position = startPosition;
		state = startState;
	}
}
