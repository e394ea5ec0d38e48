// Stand-in for the PoolManager pooling plug-in: pools by name hold prefabs by name; Spawn reuses an inactive instance or instantiates the prefab, places and activates it and sends OnSpawned; Despawn deactivates it after OnDespawned.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

/// <summary>A pool registers itself under poolName, or its object's name, when it wakes.</summary>
public class SpawnPool : MonoBehaviour
{
	public string poolName = "";
	public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
	readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
	readonly List<Transform> despawned = new List<Transform>();

	void Awake()
	{
		if (poolName == "") poolName = gameObject.name;
		PoolManager.Pools[poolName] = this;
	}

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefab);
		if (inst != null) despawned.Remove(inst);
		else
		{
			inst = (Transform)Instantiate(prefab);
			inst.name = prefab.name;
			inst.gameObject.SetActive(false);
			inst.parent = transform;
			prefabOf[inst] = prefab;
		}
		inst.position = position;
		inst.rotation = rotation;
		inst.gameObject.SetActive(true);
		inst.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return inst;
	}

	public ParticleSystem Spawn(ParticleSystem prefab, Vector3 position, Quaternion rotation)
	{
		return Spawn(prefab.transform, position, rotation).GetComponent<ParticleSystem>();
	}

	public void Despawn(Transform instance)
	{
		if (!prefabOf.ContainsKey(instance)) { Debug.LogError(instance.name + " is not an instance of pool " + poolName); return; }
		if (despawned.Contains(instance)) return;
		instance.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		instance.gameObject.SetActive(false);
		despawned.Add(instance);
	}

	public bool IsSpawned(Transform instance) { return prefabOf.ContainsKey(instance) && !despawned.Contains(instance); }
}
