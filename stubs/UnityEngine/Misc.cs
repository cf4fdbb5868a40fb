// Stand-in for the Unity engine: time, application, audio state, PlayerPrefs, debug and device calls.
// Audio keeps its state only; nothing is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		internal static string pendingLevel;
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(string name) { pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	/// <summary>A placeholder clip: a name and a length (music a long one, sounds a short one).</summary>
	public class AudioClip : Object { public float length = 1f; }

	public class AudioSource : Behaviour
	{
		float _volume = 1f;
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;
		/// <summary>A clip that does not loop stops when its length has run out.</summary>
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startTime < clip.length); } }
		public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
		public void Play() { playing = clip != null; startTime = Time.time; }
		public void Stop() { playing = false; }
	}

	/// <summary>Kept in a plain file of key=value lines; its path is PlayerPrefs.path.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string _path = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
		public static string path { get { return _path; } set { _path = value; values = null; } }

		static Dictionary<string, string> data
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(_path))
						foreach (string line in File.ReadAllLines(_path))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
						}
				}
				return values;
			}
		}
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return data.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { data[key] = value; }
		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(_path));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(_path, data.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
		}
	}
}
