/*
 * On enable, fills a label with cInput text for keyNumber: the primary or secondary binding in a
 * child label, or the upper-cased action text on this object.
 */
using UnityEngine;

public class LabelSetInput : MonoBehaviour
{
	public int keyNumber;
	public bool primary;
	public bool action;

	void OnEnable(){
		if(!action){
			if (primary) {
				GetComponentInChildren<UILabel>().text = cInput.GetText(keyNumber, 1);
			}
			else {
				GetComponentInChildren<UILabel>().text = cInput.GetText(keyNumber, 2);
			}
		}
		else {
			GetComponent<UILabel>().text = cInput.GetText(keyNumber).ToUpper();
		}
	}
	
}
