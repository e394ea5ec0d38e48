/*
 * Sets player respawn points on trigger contact. A full checkpoint records the position and scene,
 * heals by 10, plays a heal effect and turns from red to green; it fires once until ResetLevel. A
 * mini checkpoint records only a position and fires on every contact.
 */
using UnityEngine;

public class ItemCheckpoint : MonoBehaviour {
	
	public enum CheckpointType {
		full,
		mini,
	}
	
	public CheckpointType checkpointType;
	private tk2dSprite sprite;
	
	private bool activated;

	// Use this for initialization
	void Start () {
		if (checkpointType == CheckpointType.full) {
			sprite = GetComponent<tk2dSprite>();
			renderer.material.color = Color.red;
		}
	}

	void OnTriggerEnter(Collider other) {
		if (!activated && other.gameObject.tag == "Player") {
			switch (checkpointType) {
			case CheckpointType.full:
				CharacterManager.spawnLocation = transform.position;
				CharacterManager.spawnScene = Application.loadedLevelName;
				CharacterManager.HealCharacter(10);
				
				EffectManager.CreateEffect("heal", transform);
				
				activated = true;
				renderer.material.color = Color.green;
				break;
			case CheckpointType.mini:
				CharacterManager.miniCheckpointLocation = transform.position;
				break;
			}
		}

	}
	
	public void ResetLevel() {
		if (checkpointType == CheckpointType.full) {
			activated = false;
			renderer.material.color = Color.red;
		}
		
	}
}
