// Stand-in for the 2D Toolkit sprite plug-in: sprites hold colour, sprite name and id, collection and flip state; animated sprites play named clips from placeholder clip data, frames advancing with time.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition { public string name = ""; }

public class tk2dSpriteCollectionData
{
	public string name = "";
	public List<string> spriteNames = new List<string>();
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public int spriteId;

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return new tk2dSpriteDefinition { name = spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : "" }; }
	}
	public void SetSprite(string name)
	{
		int id = Collection.spriteNames.IndexOf(name);
		if (id < 0) { id = Collection.spriteNames.Count; Collection.spriteNames.Add(name); }
		spriteId = id;
	}
	public void SetSprite(int id) { spriteId = id; }

	// Flipping mirrors the sprite's mesh, not its transform, so children keep their places.
	public bool flippedX { get; private set; }
	public bool flippedY { get; private set; }
	public void FlipX() { flippedX = !flippedX; }
	public void FlipY() { flippedY = !flippedY; }
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }
	public string name = "";
	public float fps = 12f;
	public int frames = 4;
	public WrapMode wrapMode = WrapMode.Loop;
}

public class tk2dAnimatedSprite : tk2dSprite
{
	/// <summary>Clip data by name; a clip not listed plays as a placeholder of four looping frames at 12 fps.</summary>
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	public string defaultClip = "";
	public bool playAutomatically;
	tk2dSpriteAnimationClip clip;
	float clipTime;
	bool playing;

	public tk2dSpriteAnimationClip CurrentClip { get { return clip; } }
	public int currFrame { get { return clip == null ? 0 : clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop ? (int)(clipTime * clip.fps) % clip.frames : Mathf.Min((int)(clipTime * clip.fps), clip.frames - 1); } }
	public bool Playing { get { return playing; } }
	public bool IsPlaying(string name) { return playing && clip != null && clip.name == name; }

	void Start() { if (playAutomatically && defaultClip != "") Play(defaultClip); }

	public void Play(string name)
	{
		clip = clips.Find(c => c.name == name) ?? new tk2dSpriteAnimationClip { name = name };
		clipTime = 0f;
		playing = true;
	}
	public void Play() { if (clip != null) Play(clip.name); else if (defaultClip != "") Play(defaultClip); }
	public void StopAndResetFrame() { playing = false; clipTime = 0f; }

	void Update()
	{
		if (!playing || clip == null) return;
		clipTime += Time.deltaTime;
		if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && clipTime * clip.fps >= clip.frames) playing = false;
	}
}

public class tk2dCamera : MonoBehaviour { }
