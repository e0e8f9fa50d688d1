/*
 * Helpers that create one GameObject, optionally parent and tag it, set it active or inactive, and
 * attach one component, so each scene object takes one call. Every other helper goes through GO,
 * so the active flag is already set before any component is added. Btn wraps its handler so the
 * handler receives the clicked Button itself, which lets one handler serve many buttons and tell
 * them apart by name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short helpers the scene builders use to lay out objects: one line an object.
/// </summary>
public static class Build
{
	public static GameObject GO(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject G = new GameObject(name);
		if (parent != null)
			G.transform.SetParent(parent.transform);
		// A null tag leaves the object's default tag in place.
		if (tag != null)
			G.tag = tag;
		G.SetActive(active);
		return G;
	}

	public static T Add<T>(GameObject G) where T : Component
	{
		return G.AddComponent<T>();
	}

	public static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = null) where T : Component
	{
		return GO(name, parent, active, tag).AddComponent<T>();
	}

	public static Text Txt(string name, GameObject parent, string text = "", bool active = true)
	{
		Text T = Add<Text>(name, parent, active);
		T.text = text;
		return T;
	}

	public static Button Btn(string name, GameObject parent, Action<Button> onClick, bool active = true)
	{
		Button B = Add<Button>(name, parent, active);
		if (onClick != null)
			B.onClick.AddListener(() => onClick(B));
		return B;
	}

	public static AudioClip Clip(string name, float length = 1f)
	{
		return new AudioClip(name, length);
	}

	/// <summary>A sound source; only music plays on awake, effects wait for Play().</summary>
	public static AudioSource Snd(string name, GameObject parent, string clip = null, float length = 1f, bool active = true, bool playOnAwake = false)
	{
		AudioSource A = Add<AudioSource>(name, parent, active);
		A.playOnAwake = playOnAwake;
		// Without a clip name the source has no clip, so there is nothing for it to play.
		if (clip != null)
			A.clip = Clip(clip, length);
		return A;
	}
}
