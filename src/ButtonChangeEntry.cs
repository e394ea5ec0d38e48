/*
 * Relays a click on this object to the bestiary, which switches its entry according to the next
 * flag.
 */
using UnityEngine;

public class ButtonChangeEntry : MonoBehaviour
{
	public BestiaryEntries bestiaryEntries;
    public bool next = true;

	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        // Acts only when this object is the UI camera's currently selected object.
        if (UICamera.selectedObject == gameObject)
        {
            bestiaryEntries.SwitchEntry(next);
        }
    }

    void SwitchEntry()
    {
    }
	
}
