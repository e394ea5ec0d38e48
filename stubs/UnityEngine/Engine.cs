// Stand-in for the Unity engine's player loop: the scene, reflection-found messages, the frame loop, Invoke, coroutines, destruction and level loading. The host calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<string> levels = new List<string>();
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		internal static bool inFixed;
		/// <summary>The host builds the loaded level's own objects here, before OnLevelWasLoaded is sent, as a scene's objects wake before it.</summary>
		public static Action<string> buildScene;

		/// <summary>Empties the scene and resets time, input and the loaded level: a fresh start for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); levels.Clear();
			pendingLevel = null; pendingAsync = null; buildScene = null;
			Time.time = Time.fixedTime = Time.deltaTime = 0f; Time.timeScale = 1f; Time.frameCount = 0;
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			Input.Reset(); GUI.clicked.Clear(); Resources.Clear();
		}

		/// <summary>Runs one frame of the given real length.</summary>
		public static void Frame(float seconds = 1f / 60f)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				inFixed = true;
				foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "FixedUpdate");
				inFixed = false;
			}
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.time + 1e-5f || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.owner.destroyed) continue;
				Call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.lastStep == Time.frameCount) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "LateUpdate");
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "OnGUI");
			GUI.clicked.Clear();
			Input.EndFrame();
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-5f) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			if (pendingAsync != null && !pendingAsync.isDone)
			{
				// Progress here rises by a fixed 0.3 a frame, so a load reaches 0.9 and, if
				// activation is allowed, loads on its third frame. Unity's progress follows the
				// real loading.
				pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + 0.3f);
				if (pendingAsync.progress >= 0.9f && pendingAsync.allowSceneActivation) { pendingAsync.progress = 1f; pendingAsync.isDone = true; pendingLevel = pendingAsync.level; }
			}
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadNow(level); }
		}

		/// <summary>Runs frames of the given length until the given time has passed.</summary>
		public static void Run(float seconds, float step = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += step) Frame(step);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.destroyed && b.enabled && b.awoken && g.activeInHierarchy) yield return b;
				}
		}

		static void LoadNow(string level)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keepOnLoad && !g.asset) DestroyNow(g);
			if (!levels.Contains(level)) levels.Add(level);
			Application.loadedLevelName = level;
			// This index is the order in which a name was first loaded since Reset, not Unity's
			// build settings index: loading A, B, then A gives 0, 1, 0.
			Application.loadedLevel = levels.IndexOf(level);
			if (buildScene != null) buildScene(level);
			foreach (GameObject g in objects.ToArray()) Send(g, "OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
		}

		// The most derived declaration of that name with at most one parameter, as Unity finds its messages.
		internal static MethodInfo FindMethod(Type type, string name, bool withArg = false)
		{
			string key = type.FullName + "." + name + withArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).ToArray();
				if (ms.Length > 0) found = ms[0];
			}
			methods[key] = found;
			return found;
		}

		internal static bool Call(Component c, string name, object arg = null, bool withArg = false)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.destroyed) return false;
			MethodInfo m = FindMethod(b.GetType(), name, withArg);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				object v = arg;
				if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
				else if (v != null && !pt.IsInstanceOfType(v) && v is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) v = Convert.ChangeType(v, pt);
				args = new[] { v };
			}
			try
			{
				IEnumerator e = m.Invoke(b, args) as IEnumerator;
				if (e != null) StartCoroutine(b, e, name);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return true;
		}

		internal static bool Send(GameObject go, string method, object value, SendMessageOptions options)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray()) any |= Call(c, method, value, value != null);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
			return any;
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (nowActive) Wake(c);
				else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
			}
			if (!nowActive) foreach (Coroutine co in coroutines) if (co.owner.gameObject == go) co.done = true;
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && !child.destroyed) ActivationChanged(child.gameObject, nowActive);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w is WaitForSeconds) return Time.time + 1e-5f >= c.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			// Any other yielded value resumes on the next frame just after Update. Unity resumes
			// WaitForEndOfFrame at frame end and WaitForFixedUpdate after the fixed step.
			return true;
		}

		static void Step(Coroutine c)
		{
			c.lastStep = Time.frameCount;
			try
			{
				if (c.done || !c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception ex) { c.done = true; Debug.LogException(ex); return; }
			c.waitFor = c.routine.Current;
			WaitForSeconds w = c.waitFor as WaitForSeconds;
			if (w != null) c.resumeAt = Time.time + w.seconds;
		}

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) ActivationChanged(go, false);
				foreach (Transform t in go.transform.GetComponentsInChildren<Transform>(true).Reverse())
				{
					foreach (Component c in t.gameObject.components.ToArray())
						if (c.awoken) Call(c, "OnDestroy");
					foreach (Component c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else
			{
				Component c = (Component)obj;
				// Destroying a Transform silently does nothing here; Unity refuses too but logs an
				// error.
				if (c is Transform) return;
				if (c.awoken && c.gameObject.activeInHierarchy && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
		}

		// Instantiate: a copy of the hierarchy with the serialized fields (public or [SerializeField]) and the stand-ins' own state, references inside it pointed at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneObject(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return comp != null ? map[comp] : copy;
		}

		static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelfFlag = src.activeSelfFlag;
			go.tag = src.tag; go.layer = src.layer;
			if (parent != null) { go.transform.SetParentQuiet(parent); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go; map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.children) CloneObject(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false) || t.Assembly == typeof(Engine).Assembly;
					if (!serialized || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || t == typeof(MonoBehaviour)) continue;
					object v = f.GetValue(from);
					if (v is IDictionary && t.Assembly != typeof(Engine).Assembly) continue;
					f.SetValue(to, Remap(v, map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array a = v as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (a != null) return a.Clone();
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			// A field holding a plain serializable class keeps the same instance in the copy here,
			// whereas Unity's Instantiate gives the copy its own.
			return v;
		}
	}
}
