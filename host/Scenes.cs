// The host's scene builders: what each scene's objects must hold for the scripts to run, with blank
// placeholder textures. Engine scenes are not written; these stand in for them.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		public static void Build(string name)
		{
			switch (name)
			{
				case "scene_splash1": splash(); break;
				case "scene_cinematic1": cinematic1(); break;
				case "scene_title": title(); break;
				case "scene_selectWorld": selectWorld(); break;
				case "scene_controlDisplay": controlDisplay(); break;
				case "scene_selectStage": selectStage(); break;
				case "scene_cinematic2": cinematic2(); break;
				default: stage(name); break;
			}
		}

		/// <summary>A new object at the position, with the given tag.</summary>
		public static GameObject obj(string name, Vector3 position = default(Vector3), string tag = "Untagged")
		{
			GameObject g = new GameObject(name);
			g.tag = tag;
			g.transform.position = position;
			return g;
		}

		/// <summary>Gives every unset public Texture2D field (and array slot) of the script a placeholder texture.</summary>
		public static T textured<T>(T script) where T : Component
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(Texture2D) && f.GetValue(script) == null)
					f.SetValue(script, placeholder(f.Name));
				else if (f.FieldType == typeof(Texture2D[]) && f.GetValue(script) is Texture2D[] list)
					for (int i = 0; i < list.Length; i++) if (list[i] == null) list[i] = placeholder(f.Name + i);
			}
			return script;
		}

		public static Texture2D placeholder(string name) { return new Texture2D(64, 64) { name = name }; }

		/// <summary>The scene's master sound player with its AudioSource, and a child player that takes what the busy master hands on.</summary>
		public static managerSoundEffectPlay soundPlayer(bool master = true)
		{
			GameObject g = obj(master ? "SoundEffectPlayer" : "ChildSoundEffectPlayer");
			g.AddComponent<AudioSource>();
			managerSoundEffectPlay p = g.AddComponent<managerSoundEffectPlay>();
			p.masterAudio = master;
			if (master) p.childSoundPlayer = soundPlayer(false);
			return p;
		}
	}
}
