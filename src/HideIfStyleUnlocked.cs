/*
 * Holds a style id; its Start method does nothing.
 */
using UnityEngine;

public class HideIfStyleUnlocked : MonoBehaviour
{
	
	public int styleId;
	
	void Start () {
	}
}
