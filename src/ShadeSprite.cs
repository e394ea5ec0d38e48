/*
 * Darkens a sprite by its depth against two marker objects.
 */
using UnityEngine;

public class ShadeSprite : MonoBehaviour {
	public tk2dSprite sprite;

	/// <summary>
	/// Both marker depths are static, so they are looked up once and shared by every ShadeSprite; a
	/// value of zero forces another lookup.
	/// </summary>
	private static float lightShadePoint = 0;
	private static float darkShadePoint;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		if(lightShadePoint == 0 || darkShadePoint == 0){
			lightShadePoint = GameObject.Find("shadePointLight").transform.position.z;
			darkShadePoint = GameObject.Find("shadePointDark").transform.position.z;			
		}
		// Deeper than the dark marker gives 0.1 grey, deeper than the light marker gives 0.3,
		// otherwise the colour is unchanged; with light 2 and dark 5, z 3 gives 0.3.
		if(transform.position.z > darkShadePoint){
			// A missing tk2dSprite makes this throw, and the catch leaves the colour alone.
			try{sprite.color = new Color(0.1f, 0.1f, 0.1f);} catch( System.NullReferenceException){}
		} else if(transform.position.z > lightShadePoint){
			try{sprite.color = new Color(0.3f, 0.3f, 0.3f);} catch(System.NullReferenceException){}
		}
	}
}
