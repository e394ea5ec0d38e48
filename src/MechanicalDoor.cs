using UnityEngine;

/// <summary>
/// A door of the door boss: Open shows the opening for a time, then it closes again.
/// </summary>
public class MechanicalDoor : MonoBehaviour {

	public GameObject goOpen, goClosed;
	public bool open;

	public void Open (float time) {
		SetOpen(true);
		CancelInvoke("Close");
		Invoke("Close", time);
	}

	public void Close () {
		SetOpen(false);
	}

	void SetOpen (bool isOpen) {
		open = isOpen;
		goOpen.SetActive(isOpen);
		goClosed.SetActive(!isOpen);
	}
}
