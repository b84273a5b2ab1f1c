// Stand-in for 2D Toolkit's tk2dSprite, tk2dTextMesh, tk2dSpriteAnimator, tk2dSpriteAnimationClip and tk2dButton:
// nothing is drawn, but sprite and text changes are printed, clips run for their length and buttons send their
// ActionUp message.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;

	public void SetSprite(string name)
	{
		if (name != spriteName) Console.WriteLine(gameObject.name + ": sprite " + name);
		spriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	string shown;

	public string text
	{
		get { return shown; }
		set
		{
			if (value != shown) Console.WriteLine(gameObject.name + ": text " + value);
			shown = value;
		}
	}
}

public class tk2dSpriteAnimationClip
{
	/// <summary>Seconds from the first frame to the last.</summary>
	public float length;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float played;
	bool running, held;

	public bool Playing { get { return running && !held; } }

	public bool Paused { get { return held; } }

	/// <summary>Starts the clip; a clip that already runs keeps running.</summary>
	public void Play()
	{
		if (!running) played = 0;
		running = true;
		held = false;
	}

	public void Pause() { if (Playing) held = true; }

	public void Resume() { held = false; }

	void Update()
	{
		if (!Playing) return;
		played += Time.deltaTime;
		if (played + 1e-4f < DefaultClip.length) return;
		running = false;
		if (AnimationCompleted != null) AnimationCompleted(this, DefaultClip);
	}
}

/// <summary>A press released on the button, while it is enabled, sends ActionUp to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public string ActionUp;
	public GameObject targetObject;

	void OnMouseUp()
	{
		if (enabled && Engine.ObjectAt(Input.mousePosition) == gameObject) targetObject.SendMessage(ActionUp);
	}
}
