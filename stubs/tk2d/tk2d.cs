// Stand-in for 2D Toolkit (tk2d), a renderer, so plain: a sprite is its name and colour only, an
// animator plays one clip by time, and a button sends its message on a press.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;

	/// <summary>
	/// Set by SetSprite, where the host reads it.
	/// </summary>
	public string spriteName;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public int frameCount;
	public float fps;

	public tk2dSpriteAnimationClip(string name, int frameCount, float fps)
	{
		this.name = name;
		this.frameCount = frameCount;
		this.fps = fps;
	}
}

/// <summary>
/// A paused clip still counts as playing; the clip advances only while playing and not paused,
/// and at its end it stops and calls AnimationCompleted.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip clip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	bool playing;
	float clipTime;

	public bool Paused { get; private set; }

	public void Play()
	{
		playing = true;
		Paused = false;
		clipTime = 0;
	}

	public bool IsPlaying(string name)
	{
		return playing && clip.name == name;
	}

	public void Pause()
	{
		Paused = true;
	}

	public void Resume()
	{
		Paused = false;
	}

	void Update()
	{
		if(!playing || Paused)
			return;
		clipTime += Time.deltaTime;
		if(clipTime >= clip.frameCount / clip.fps)
		{
			playing = false;
			if(AnimationCompleted != null)
				AnimationCompleted(this, clip);
		}
	}
}

/// <summary>
/// Sends ActionDown to targetObject when pressed.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionDown;

	void OnMouseDown()
	{
		targetObject.SendMessage(ActionDown);
	}
}
