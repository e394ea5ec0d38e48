/*
 * Cycles a UILabel through colors every loopLength seconds from enable onward. Subclasses can hook
 * each change through SetLabelColor.
 */
using UnityEngine;
using System.Collections;

public class LabelColorBlink : MonoBehaviour {

	public float loopLength = 1;
	public Color[] colors;
	int colorIndex = 0;

	UILabel uiLabel;

	void OnEnable(){
		uiLabel = GetComponent<UILabel>();
		StartCoroutine("SwitchColor");
	}
	
	IEnumerator SwitchColor() {		
		while(true){
			// The index advances before the first set, so with two or more colors the first one
			// shown is colors[1].
			NextColor();
			SetLabelColor();
			yield return new WaitForSeconds(loopLength);
		}
	}

	void NextColor(){
		colorIndex++;
		if (colorIndex >= colors.Length){
			colorIndex = 0;
		}
	}

	protected virtual void SetLabelColor(){
		uiLabel.color = colors[colorIndex];
	}

}
