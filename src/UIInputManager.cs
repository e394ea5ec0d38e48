using UnityEngine;

/// <summary>
/// The key mapping panel: one UIInputItem per cInput action, shown and hidden by Toggle.
/// </summary>
public class UIInputManager : MonoBehaviour {

	public static UIInputManager instance;

	public GameObject panel;
	public UIInputItem[] items;

	void Awake () {
		instance = this;
	}

	public void Toggle () {
		panel.SetActive(!panel.activeSelf);
		if (panel.activeSelf) {
			foreach (UIInputItem item in items) {
				ChangeSchemeInput(item.id, true);
				ChangeSchemeInput(item.id, false);
			}
		}
	}

	/// <summary>
	/// Shows the key cInput now holds for that action and slot.
	/// </summary>
	public void ChangeSchemeInput (int id, bool isPrimary) {
		foreach (UIInputItem item in items) {
			if (item.id == id) {
				if (isPrimary) {
					item.primary = cInput.GetText(id, 1);
				} else {
					item.secondary = cInput.GetText(id, 2);
				}
			}
		}
	}
}
