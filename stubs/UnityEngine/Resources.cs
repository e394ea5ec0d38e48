// Stand-in for the Unity engine's Resources: assets read from Resources/<path>.json beside the build output, public fields filled by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		/// <summary>
		/// Without a type, every file found loads as a Texture2D sized from its width and height
		/// entries, where Unity returns whatever asset is stored at that path.
		/// </summary>
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(root, path + ".json");
			return File.Exists(file) ? Read(file, type) : null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object[] LoadAll(string folder, Type type)
		{
			string dir = Path.Combine(root, folder);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Read(f, type)).Where(o => o != null).ToArray();
		}
		public static T[] LoadAll<T>(string folder) where T : Object { return LoadAll(folder, typeof(T)).Cast<T>().ToArray(); }

		static Object Read(string file, Type type)
		{
			Object asset;
			if (loaded.TryGetValue(file, out asset) && !asset.destroyed) return type.IsInstanceOfType(asset) ? asset : null;
			string name = Path.GetFileNameWithoutExtension(file);
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				if (typeof(Component).IsAssignableFrom(type))
				{
					GameObject go = new GameObject(name);
					go.asset = true;
					Component c = go.AddComponent(type);
					Fill(c, doc.RootElement);
					asset = c;
				}
				else if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object))
					asset = new Texture2D(doc.RootElement.TryGetProperty("width", out var w) ? w.GetInt32() : 1, doc.RootElement.TryGetProperty("height", out var h) ? h.GetInt32() : 1) { name = name };
				else
				{
					asset = (Object)Activator.CreateInstance(type);
					asset.name = name;
					Fill(asset, doc.RootElement);
				}
			}
			loaded[file] = asset;
			return asset;
		}

		internal static void Clear() { loaded.Clear(); }

		static void Fill(Object target, JsonElement json)
		{
			foreach (JsonProperty p in json.EnumerateObject())
			{
				FieldInfo f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
				if (f != null) f.SetValue(target, Value(target, f.FieldType, p.Value));
			}
		}

		// A string given for a Component makes a child object of that name carrying that component.
		static object Value(Object owner, Type type, JsonElement v)
		{
			if (typeof(Component).IsAssignableFrom(type) && v.ValueKind == JsonValueKind.String)
			{
				GameObject child = new GameObject(v.GetString());
				child.transform.SetParentQuiet(((Component)owner).transform);
				return child.AddComponent(type);
			}
			if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(owner, type.GetElementType(), items[i]), i);
				return a;
			}
			if (typeof(Texture).IsAssignableFrom(type) && v.ValueKind == JsonValueKind.String) return Load(v.GetString(), type);
			return v.Deserialize(type, options);
		}
	}
}
