// Stand-in for the cInput key-mapping plug-in: named actions bound to a keyboard key (slot 1) and a gamepad key (slot 2), read through the Input device; axes built from two actions; ChangeKey scans for the next key pressed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cInput
{
	class Action { public string name; public string[] keys = new string[3]; }
	class Axis { public string negative, positive; public float value, gravity = 3f, sensitivity = 3f; public int frame = -1; }

	static readonly List<Action> actions = new List<Action>();
	static readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
	static int scanIndex, scanSlot;
	static GameObject scanner;

	public static bool scanning { get; private set; }
	/// <summary>The number of actions defined.</summary>
	public static int length { get { return actions.Count; } }

	/// <summary>Defines an action with its keyboard and gamepad keys (KeyCode names), or rebinds it when it exists.</summary>
	public static void SetKey(string action, string primary, string secondary = "None")
	{
		Action a = actions.Find(x => x.name == action);
		if (a == null) { a = new Action { name = action }; actions.Add(a); }
		a.keys[1] = primary; a.keys[2] = secondary;
	}

	/// <summary>Defines an axis from the actions that push it negative and positive.</summary>
	public static void SetAxis(string axis, string negativeAction, string positiveAction)
	{
		axes[axis] = new Axis { negative = negativeAction, positive = positiveAction };
	}
	public static void SetAxisGravity(string axis, float gravity) { Find(axis).gravity = gravity; }
	public static void SetAxisSensitivity(string axis, float sensitivity) { Find(axis).sensitivity = sensitivity; }

	static Axis Find(string axis)
	{
		Axis a;
		if (!axes.TryGetValue(axis, out a)) throw new ArgumentException("cInput: no axis named " + axis);
		return a;
	}

	static Action Get(string action)
	{
		Action a = actions.Find(x => x.name == action);
		if (a == null) throw new ArgumentException("cInput: no action named " + action);
		return a;
	}

	static bool Any(string action, Func<KeyCode, bool> test)
	{
		Action a = Get(action);
		for (int slot = 1; slot <= 2; slot++)
		{
			KeyCode k;
			if (a.keys[slot] != null && Enum.TryParse(a.keys[slot], true, out k) && k != KeyCode.None && test(k)) return true;
		}
		return false;
	}

	public static bool GetKey(string action) { return Any(action, Input.GetKey); }
	public static bool GetKeyDown(string action) { return Any(action, Input.GetKeyDown); }
	public static bool GetButton(string action) { return GetKey(action); }
	public static bool GetButtonDown(string action) { return GetKeyDown(action); }

	/// <summary>Moves toward the pressed direction at the sensitivity and back to rest at the gravity, once a frame.</summary>
	public static float GetAxis(string axis)
	{
		Axis a = Find(axis);
		if (a.frame != Time.frameCount)
		{
			a.frame = Time.frameCount;
			float target = (GetKey(a.positive) ? 1f : 0f) - (GetKey(a.negative) ? 1f : 0f);
			float rate = target == 0f || (a.value != 0f && Mathf.Sign(target) != Mathf.Sign(a.value)) ? a.gravity : a.sensitivity;
			a.value = Mathf.MoveTowards(a.value, target, rate * Time.deltaTime);
		}
		return a.value;
	}

	/// <summary>The action's name; past the last action, an empty string.</summary>
	public static string GetText(int index) { return index >= 0 && index < actions.Count ? actions[index].name : ""; }
	/// <summary>The key bound in slot 1 (keyboard) or 2 (gamepad).</summary>
	public static string GetText(int index, int slot) { return index >= 0 && index < actions.Count ? actions[index].keys[slot] ?? "None" : ""; }

	/// <summary>Waits for the next key pressed and binds it to that action's slot.</summary>
	public static void ChangeKey(int index, int slot)
	{
		scanIndex = index; scanSlot = slot; scanning = true;
		if (scanner == null) { scanner = new GameObject("cInput"); scanner.AddComponent<cInputScanner>(); UnityEngine.Object.DontDestroyOnLoad(scanner); }
	}

	internal static void Scan()
	{
		if (!scanning) return;
		foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
			if (k != KeyCode.None && Input.GetKeyDown(k)) { actions[scanIndex].keys[scanSlot] = k.ToString(); scanning = false; return; }
	}
}

public class cInputScanner : MonoBehaviour
{
	void Update() { cInput.Scan(); }
}
