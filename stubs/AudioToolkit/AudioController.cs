// Stand-in for the audio toolkit's AudioController: a device that records what is playing (ids, music and its time, the playlist) so the game's calls can be read back. Nothing is heard.
using System.Collections.Generic;
using UnityEngine;

public class AudioSubItem
{
	public AudioClip Clip;
	public float Volume = 1f;
}

public class AudioItem
{
	public string Name = "";
	public bool Loop;
	public AudioSubItem[] subItems = new AudioSubItem[0];
}

public class AudioCategory
{
	public string Name = "";
	public AudioItem[] AudioItems = new AudioItem[0];
}

/// <summary>One playing sound; its time runs with the game's time.</summary>
public class AudioObject
{
	public string audioID;
	public bool isMusic;
	public Vector3 position;
	internal float startedAt, startTime, length;
	public float audioTime { get { return Time.time - startedAt + startTime; } }
	public bool IsPlaying() { return length <= 0f || audioTime < length; }
}

public class AudioController : MonoBehaviour
{
	public AudioCategory[] AudioCategories = new AudioCategory[0];
	public string[] musicPlaylist = new string[0];
	static AudioController instance;
	static readonly List<AudioObject> playing = new List<AudioObject>();
	static AudioObject music;
	/// <summary>The index in the playlist of the song playing, -1 when the playlist is not playing.</summary>
	public static int playlistIndex = -1;

	void Awake() { instance = this; }

	static AudioController Instance { get { if (instance == null) instance = FindObjectOfType<AudioController>(); return instance; } }

	public static AudioCategory GetCategory(string name)
	{
		foreach (AudioCategory c in Instance.AudioCategories) if (c.Name == name) return c;
		return null;
	}

	public static AudioItem GetAudioItem(string name)
	{
		if (Instance != null) foreach (AudioCategory c in Instance.AudioCategories) foreach (AudioItem i in c.AudioItems) if (i.Name == name) return i;
		return null;
	}

	static AudioObject Start(string id, Vector3 position, bool isMusic, float startTime)
	{
		AudioItem item = GetAudioItem(id);
		AudioClip clip = item != null && item.subItems.Length > 0 ? item.subItems[0].Clip : null;
		// A sound without loop ends after its clip, or after a second when it has none; music plays until stopped.
		float length = isMusic || (item != null && item.Loop) ? 0f : clip != null && clip.length > 0f ? clip.length : 1f;
		playing.RemoveAll(o => !o.IsPlaying());
		AudioObject a = new AudioObject { audioID = id, isMusic = isMusic, position = position, startedAt = Time.time, startTime = startTime, length = length };
		playing.Add(a);
		return a;
	}

	public static AudioObject Play(string id) { return Start(id, Vector3.zero, false, 0f); }
	public static AudioObject Play(string id, Transform parent) { return Start(id, parent != null ? parent.position : Vector3.zero, false, 0f); }
	public static AudioObject Play(string id, Vector3 position) { return Start(id, position, false, 0f); }
	public static AudioObject Play(string id, Vector3 position, Transform parent) { return Start(id, position, false, 0f); }

	public static bool IsPlaying(string id) { return playing.Exists(o => o.audioID == id && o.IsPlaying()); }
	public static void Stop(string id) { playing.RemoveAll(o => o.audioID == id); }
	public static void Stop(string id, float fadeOut) { Stop(id); }

	public static AudioObject PlayMusic(string id) { return PlayMusic(id, 1f, 0f, 0f); }
	public static AudioObject PlayMusic(string id, float volume, float delay, float startTime)
	{
		StopMusic();
		return music = Start(id, Vector3.zero, true, startTime);
	}
	public static void StopMusic()
	{
		if (music != null) playing.Remove(music);
		music = null;
		playlistIndex = -1;
	}
	public static AudioObject GetCurrentMusic() { return music; }
	public static AudioObject PlayMusicPlaylist()
	{
		if (Instance == null || Instance.musicPlaylist.Length == 0) return null;
		AudioObject a = PlayMusic(Instance.musicPlaylist[0]);
		playlistIndex = 0;
		return a;
	}
}
