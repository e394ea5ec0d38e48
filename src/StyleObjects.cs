/*
 * Groups a set of style variants and shows the one for the current style. StartSO, called from
 * outside, must run its steps in order: find the shared tween targets, index each child's first
 * child by its style id, attach to a randomly chosen controller, then show the variant for
 * StyleManager's current style. After that the chosen controller calls ChangeActiveObject whenever
 * the style changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class StyleObjects : MonoBehaviour {
	public StyleObjects () {
	}
	
	/// <summary>
	/// Static, so all StyleObjects share the tween targets found in the scene.
	/// </summary>
	public static StyleChangeController[] tweenTargets = null;
	public static StyleChangeController noTweenTarget;
	
	public Dictionary<int, StyleObject> objects = new Dictionary<int, StyleObject>();
	
	protected int styleId;
	
	private static bool tweenTargetsSet;
	
	public virtual void StartSO () {
		SetTweenTargets();
		BuildDict();
		SetRandomParent();
		ChangeActiveObject(StyleManager.currentStyle);
	}
	
	protected virtual void SetTweenTargets(){
		if(tweenTargetsSet){
			return;
		}
		
		// Each object tagged TweenTarget must carry a StyleChangeController.
		GameObject[] tweenTargetsGO = GameObject.FindGameObjectsWithTag("TweenTarget");
		
		tweenTargets = new StyleChangeController[tweenTargetsGO.Length];
		int i = 0;
		foreach(GameObject tweenTargetGO in tweenTargetsGO){
			tweenTargets[i] = tweenTargetGO.transform.GetComponent<StyleChangeController>();
			i++;
		}
		
		noTweenTarget = GameObject.Find("noTweenTarget").GetComponent<StyleChangeController>();
	}
	
	protected virtual void SetRandomParent(){
		// Random.Range with ints excludes the upper bound, so with three targets the index is 0, 1
		// or 2.
		int number = Random.Range(0, tweenTargets.Length);
		
		gameObject.transform.parent = tweenTargets[number].transform;
		
		// Adds the parent's local z to this object's local position; with a parent at z 4 and this
		// object at z 1, it ends at z 5.
		gameObject.transform.localPosition += new Vector3(0, 0, gameObject.transform.parent.localPosition.z);
		
		// Registering here lets the controller pass style changes to this group.
		tweenTargets[number].styleObjects.Add(this);
	}

	protected void BuildDict () {
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			// Each child must have a child of its own; its first child holds the StyleObject.
			GameObject child = gameObject.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject;
			StyleObject styleObject = null;						
			styleObject = child.GetComponent<StyleObject>();
			if(styleObject != null){
				try{
					// Duplicate style ids throw ArgumentException; the message is printed and the
					// first object kept.
					objects.Add (styleObject.styleId, styleObject);
				} catch( System.ArgumentException ){
					print (this.name + " WRONG STYLE OBJECT ID?");
				}
				styleObject = null;
			}
		}
	}
	
	/// <summary>
	/// A missing old id is not deactivated; a missing new id is skipped. styleId still updates.
	/// </summary>
	public virtual void ChangeActiveObject(int newStyleId){
		try{
		if(objects.ContainsKey(styleId)) objects[styleId].Deactivate();
		objects[newStyleId].Activate();
		} catch(System.Collections.Generic.KeyNotFoundException){}
		
		// styleId starts at 0 before the first change.
		styleId = newStyleId;
	}
}
