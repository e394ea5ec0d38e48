using UnityEngine;

public class SpriteTintWhite : MonoBehaviour {
	private tk2dSprite sprite;
	
	// Use this for initialization
	void Start () {
		// Forces a white tint at start, overriding any editor colour.
		sprite = GetComponent<tk2dSprite>();
		sprite.color = Color.white;
	}
}
