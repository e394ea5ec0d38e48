/*
 * Holds a single public bio string, serialized by Unity and editable in the Inspector.
 */
using UnityEngine;

public class Bio : MonoBehaviour {
	
	public string bio;
}
