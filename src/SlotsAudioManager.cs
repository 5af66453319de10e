using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, each on an AudioSource of its own that is released when it ends.
/// </summary>
public class SlotsAudioManager : MonoBehaviour
{
	private static SlotsAudioManager instance;
	private static System.Random random = new System.Random();

	public static SlotsAudioManager Instance
	{
		get { return instance ?? (instance = new GameObject("SlotsAudioManager").AddComponent<SlotsAudioManager>()); }
	}

	/// <summary>
	/// Plays one clip of the set, picked at random; nothing for an empty set.
	/// </summary>
	public void PlayFromSet(List<AudioClip> clips, float volume, int priority)
	{
		if (clips != null && clips.Count > 0)
			Play(clips[random.Next(clips.Count)], volume, priority, 0f);
	}

	/// <summary>
	/// Plays the clip once, or loops it for duration seconds where one is given; returns how long it plays.
	/// The priority is the AudioSource's: 0 is the highest.
	/// </summary>
	public float Play(AudioClip clip, float volume, int priority, float duration)
	{
		float length = duration > 0f ? duration : clip.length;
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.priority = priority;
		source.loop = duration > 0f;
		source.Play();
		StartCoroutine(Release(source, length));
		return length;
	}

	private IEnumerator Release(AudioSource source, float length)
	{
		yield return new WaitForSeconds(length);
		source.Stop();
		Destroy(source);
	}
}
