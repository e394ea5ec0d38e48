using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine with its own data folder; Build makes a scene object
/// whose fields are set before it wakes, as a loaded scene's are.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Engine.Reset();
		Debug.quiet = true;
		Debug.errors.Clear();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
	}

	public void Dispose()
	{
		Directory.Delete(Application.persistentDataPath, true);
	}

	protected static T Build<T>(string name, Action<T> setUp = null, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		T component = go.AddComponent<T>();
		if (setUp != null) setUp(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>A pool with blank placeholder prefabs of these names, as the host registers them.</summary>
	protected static SpawnPool Pool(string name, params string[] prefabs)
	{
		SpawnPool pool = Build<SpawnPool>(name);
		foreach (string prefab in prefabs) Prefab(pool, prefab);
		return pool;
	}

	protected static GameObject Prefab(SpawnPool pool, string name)
	{
		GameObject placeholder = new GameObject(name);
		placeholder.SetActive(false);
		pool.prefabs[name] = placeholder.transform;
		return placeholder;
	}

	protected static void Frames(int count, float seconds = 1f / 60f)
	{
		for (int i = 0; i < count; i++) Engine.Frame(seconds);
	}
}
