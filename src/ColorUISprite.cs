/*
 * Holds a UISprite and a colour array as public fields. Its Start and Update are empty.
 */
using UnityEngine;

public class ColorUISprite : MonoBehaviour {

	public UISprite uiSprite;
	public Color[] colors;

	void Start () {
	}

	void Update () {
	}
}
