// Stand-in for the Unity engine's physics and rendering components: they hold their values and are not simulated (the host delivers collisions and says what is grounded).
using System;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
		public RequireComponent(Type t0, Type t1, Type t2) { m_Type0 = t0; m_Type1 = t1; m_Type2 = t2; }
	}
	public sealed class HideInInspector : Attribute { }
	public sealed class SerializeField : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class ScriptableObject : Object { }

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public class CharacterController : Collider
	{
		/// <summary>What the host, standing in for physics, says.</summary>
		public bool isGrounded;
		public Vector3 velocity;
		public CollisionFlags Move(Vector3 motion)
		{
			// As in Unity, a controller on an inactive object does not move.
			if (!gameObject.activeInHierarchy) { Debug.LogWarning("CharacterController.Move called on inactive controller"); return CollisionFlags.None; }
			// Motion is applied in full with no collision, unlike Unity, where the controller
			// stops or slides at colliders; the returned flags only ever report Below, and only
			// when the host has set isGrounded.
			transform.position += motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// The move happens at once here, while Unity's MovePosition takes effect at the next
		/// physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			// Velocity changes right away here, while Unity applies added forces at its next
			// physics step.
			velocity += mode == ForceMode.VelocityChange ? f : mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : mode == ForceMode.Impulse ? f / mass : f * Time.fixedDeltaTime / mass;
		}
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.rotation * f, mode); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider { get { return gameObject.collider; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics
	{
		/// <summary>Physics is not simulated: a ray hits nothing.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return false; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture { }

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		readonly System.Collections.Generic.Dictionary<string, Vector2> offsets = new System.Collections.Generic.Dictionary<string, Vector2>();
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; name = source.name; }
		public Material(Shader shader) { this.shader = shader; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		bool on = true;
		Material[] mats = { new Material((Shader)null) };
		bool instanced;
		public bool enabled { get { return on; } set { on = value; } }
		/// <summary>Nothing is drawn, so nothing is seen unless the host says so.</summary>
		public bool isVisible;
		public Material material
		{
			get { if (!instanced) { mats[0] = new Material(mats[0]); instanced = true; } return mats[0]; }
			set { mats[0] = value; instanced = false; }
		}
		public Material[] materials { get { return mats; } set { mats = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public TransparencySortMode transparencySortMode;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		// A plain projection: world units per screen height at the point's depth, centred on the camera.
		float UnitsHigh(float depth) { return orthographic ? orthographicSize * 2f : 2f * Math.Abs(depth) * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = UnitsHigh(l.z), w = h * Screen.width / Screen.height;
			return new Vector3(l.x / w + 0.5f, l.y / h + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = UnitsHigh(v.z), w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }
	public class GUITexture : Behaviour { public Color color = Color.gray; public Texture texture; }
	public class Animation : Behaviour { }
	public class ParticleSystem : Component { }
	public class AudioClip : Object { public float length; }

	/// <summary>Reads a file URL; a sound file becomes an AudioClip named after it.</summary>
	public class WWW : IDisposable
	{
		public readonly string url;
		readonly byte[] data;
		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
		}
		/// <summary>
		/// The file is read in the constructor, so isDone is true at once, unlike Unity's WWW,
		/// which loads over later frames.
		/// </summary>
		public bool isDone { get { return true; } }
		public int size { get { return data.Length; } }
		public AudioClip audioClip { get { return data.Length == 0 ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(url) }; } }
		public void Dispose() { }
	}

	public sealed class ImageEffectTransformsToLDR : Attribute { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly System.Collections.Generic.Dictionary<int, float> weights = new System.Collections.Generic.Dictionary<int, float>();
		public float GetBlendShapeWeight(int index) { float w; return weights.TryGetValue(index, out w) ? w : 0f; }
		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
	}
}
