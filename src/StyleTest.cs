using UnityEngine;

public class StyleTest : MonoBehaviour {
	tk2dSprite sprite;
	string sprName;

	// Use this for initialization
	void Start () {
		// Pressing A swaps to the "_bit" variant of this sprite name.
		sprName = "forestTree_02";
		sprite = GetComponent<tk2dSprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey ("a")) {
			sprite.SetSprite (sprName+"_bit");
		}
	}
}
