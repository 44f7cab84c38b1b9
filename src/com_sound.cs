using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays HGSound's clips from Resources "Sound/" on sources that survive scene loads: one for
/// single sounds and one looping source for each numbered channel.
/// </summary>
public class com_sound
{
	static GameObject root;
	static Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource>();

	static AudioSource GetSource(int channel)
	{
		if (!root) {
			root = new GameObject("com_sound");
			Object.DontDestroyOnLoad(root);
			channels.Clear();
		}
		AudioSource s;
		if (!channels.TryGetValue(channel, out s)) {
			s = root.AddComponent<AudioSource>();
			channels[channel] = s;
		}
		return s;
	}

	static AudioClip LoadClip(string file)
	{
		return Resources.Load("Sound/" + file) as AudioClip;
	}

	public static void common_PlaySound(string file, bool loop)
	{
		AudioSource s = GetSource(-1);
		if (loop) {
			s.clip = LoadClip(file);
			s.loop = true;
			s.Play();
		}
		else {
			s.PlayOneShot(LoadClip(file));
		}
	}

	public static void common_PlaySound(string file, GameObject g)
	{
		AudioSource s = g.GetComponent<AudioSource>();
		s.clip = LoadClip(file);
		s.Play();
	}

	/// Loops on the channel until common_StopSound stops it.
	public static void common_PlaySound(string file, int channel)
	{
		AudioSource s = GetSource(channel);
		s.clip = LoadClip(file);
		s.loop = true;
		s.Play();
	}

	public static void common_StopSound(int channel)
	{
		GetSource(channel).Stop();
	}
}
