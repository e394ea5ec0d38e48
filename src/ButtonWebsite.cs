using UnityEngine;

/// <summary>
/// Script simply allows developers to use a UI button to create an external link
/// </summary>

public class ButtonWebsite : MonoBehaviour {

	public string url;
	public string title;
	
	void OnClick () {
		if (Application.isWebPlayer) {
			// Web player builds open the page through JavaScript; url and title are escaped to
			// stay inside single-quoted strings.
			Application.ExternalEval("window.open('" + EscapeJs(url) + "','" + EscapeJs(title) + "')");
		} else {
			Application.OpenURL(url); 
		}
	}
	
	static string EscapeJs (string value) {
		// Null or empty becomes an empty string.
		if (string.IsNullOrEmpty(value)) {
			return string.Empty;
		}
		// Example: it's becomes it\'s.
		return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
	}
}
