// Stand-in for the NGUI widget plug-in: widgets hold their text, colour, sprite, alpha and slider value; clicks and hovers are the host sending OnClick/OnHover, as NGUI does.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public bool password;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public void MakePixelPerfect() { transform.localScale = new Vector3(1f, 1f, transform.localScale.z); }
}

public class UIPanel : MonoBehaviour
{
	float value = 1f;
	/// <summary>Held between 0 and 1, as a panel's alpha is.</summary>
	public float alpha { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UISlider : MonoBehaviour
{
	float value = 1f;
	/// <summary>Held between 0 and 1, as a slider is.</summary>
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
	public Transform foreground;
}

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
}

/// <summary>Shows the hover sprite on its target while hovered, the normal one otherwise.</summary>
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = "", hoverSprite = "";
	void OnHover(bool isOver) { if (target != null) target.spriteName = isOver ? hoverSprite : normalSprite; }
}

public class UIButtonScale : MonoBehaviour { }
public class UIButtonKeys : MonoBehaviour { }
public class UIInput : MonoBehaviour { public string text = ""; }

public static class UICamera
{
	/// <summary>The focus that buttons read and write.</summary>
	public static GameObject selectedObject;
}

/// <summary>Fires its delegates when its object gets OnClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;
	void OnClick() { if (onClick != null) onClick(gameObject); }
	public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>(); }
}

public static class NGUITools
{
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}
