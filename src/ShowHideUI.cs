/*
 * Mirrors this object's active state onto another object.
 */
using UnityEngine;

public class ShowHideUI : MonoBehaviour
{	
	public GameObject toShow;
	
	void OnEnable(){
		toShow.SetActive(true);
	}
	
	void OnDisable(){
		toShow.SetActive(false);
	}
}
