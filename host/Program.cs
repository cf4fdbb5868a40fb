// The start: plays the engine's part. Boots the first scene with initialize, steps 1/60 s frames and
// reads typed commands, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Game
	{
		static TextWriter output = TextWriter.Null;

		/// <summary>Resets the world and builds the first scene; every later load prints "scene NAME".</summary>
		public static void Boot(TextWriter log = null)
		{
			output = log ?? TextWriter.Null;
			World.Reset();
			Screen.width = 960;
			Screen.height = 640;
			Time.deltaTime = 1f / 60f;
			World.SceneBuilder = name => { output.WriteLine("scene " + name); Scenes.Build(name); };
			World.BeginScene();
			new GameObject("initialize").AddComponent<initialize>();
			World.EndScene();
		}

		public static void Wait(int frames) { for (int i = 0; i < frames; i++) World.Step(); }

		/// <summary>Frames until the named scene is loaded, at most the given count; true when it was.</summary>
		public static bool WaitFor(string scene, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames && Application.loadedLevelName != scene; i++) World.Step();
			return Application.loadedLevelName == scene;
		}

		/// <summary>A mouse press at the pixel, released the next frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.PressMouse(new Vector3(x, y, 0));
			World.Step();
			Input.ReleaseMouse(new Vector3(x, y, 0));
			World.Step();
		}

		public static bool Command(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			float f(int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }
			switch (w[0])
			{
				case "wait": Wait(w.Length > 1 ? int.Parse(w[1]) : 1); break;
				case "tap": Tap(f(1), f(2)); break;
				case "press": Input.PressMouse(new Vector3(f(1), f(2), 0)); World.Step(); break;
				case "drag": Input.MoveMouse(new Vector3(f(1), f(2), 0)); World.Step(); break;
				case "release": Input.ReleaseMouse(new Vector3(f(1), f(2), 0)); World.Step(); break;
				case "key": Input.PressButton(w[1]); World.Step(); break;
				case "state": output.Write(State()); break;
				case "quit": return false;
				default: output.WriteLine("unknown command " + w[0]); break;
			}
			return true;
		}

		/// <summary>What the screens and the stage have set, one fact a line.</summary>
		public static string State()
		{
			var s = new StringWriter();
			managerGameData d = managerGameData.Instance;
			s.WriteLine("in " + Application.loadedLevelName);
			s.WriteLine("world " + d.currentWorld + " stage " + d.currentStage + " lock " + d.gameLock + " pause " + d.gamePause);
			s.WriteLine("loadout " + d.equippedPower1 + "," + d.equippedPower2 + "," + d.equippedPower3 + "," + d.equippedPower4 + "," + d.equippedPower5);
			s.WriteLine(string.Format(CultureInfo.InvariantCulture, "stage time {0:F1} best time {1} status {2}", d.runningStageTime, d.currentBestTime, d.stageStatus));
			gameplayManager gm = World.all.Select(g => g.GetComponent<gameplayManager>()).FirstOrDefault(c => c != null);
			if (gm != null)
				foreach (GameObject h in new[] { gm.Hero1, gm.Hero2, gm.Hero3, gm.Hero4 })
				{
					managerHero m = h != null ? h.GetComponent<managerHero>() : null;
					if (m != null) s.WriteLine("hero " + h.name + " class " + m.charClass + " health " + m.charHealthCurrent + " at " + h.transform.position + " pixel " + pixelText(h.transform.position));
				}
			foreach (managerEnemy e in World.all.Select(g => g.GetComponent<managerEnemy>()).Where(c => c != null))
				s.WriteLine("enemy " + e.gameObject.name + " hp " + e.enemyHP + " at " + e.transform.position);
			FieldInfo rating = typeof(Mobile_ButtonWorld).GetField("ratingTexture", BindingFlags.Instance | BindingFlags.NonPublic);
			var worlds = World.all.Select(g => g.GetComponent<Mobile_ButtonWorld>()).Where(b => b != null).OrderBy(b => b.worldIdentity).ToList();
			if (worlds.Count > 0) s.WriteLine("world buttons " + string.Join(" ", worlds.Select(b => (b.worldIdentity + 1) + ":" + ((Texture)rating.GetValue(b))?.name)));
			s.WriteLine("music " + (d.audioPlayer && d.audioPlayer.clip != null ? d.audioPlayer.clip.name : "none"));
			var defaults = new List<string>();
			for (int i = 0; i < d.saveData.Count; i++)
			{
				string def = i < 10 ? "0" : "999";
				if (d.saveData[i] != def) defaults.Add(i + "=" + d.saveData[i]);
			}
			s.WriteLine("saveData " + string.Join(" ", defaults));
			return s.ToString();
		}

		/// <summary>The screen pixel where the main camera shows a world point (the inverse of ScreenPointToRay).</summary>
		public static Vector2 Pixel(Vector3 p)
		{
			Camera c = Camera.main;
			double t = Math.Tan(c.fieldOfView * Math.PI / 360.0), aspect = (double)Screen.width / Screen.height;
			Vector3 d = p - c.transform.position;
			return new Vector2((float)((d.x / d.z / (t * aspect) + 1) / 2 * Screen.width), (float)((d.y / d.z / t + 1) / 2 * Screen.height));
		}

		static string pixelText(Vector3 p)
		{
			if (Camera.main == null) return "none";
			Vector2 v = Pixel(p);
			return string.Format(CultureInfo.InvariantCulture, "{0:F0} {1:F0}", v.x, v.y);
		}

		public static void Main(string[] args)
		{
			Boot(Console.Out);
			string line;
			while ((line = Console.ReadLine()) != null)
				if (!Command(line)) break;
		}
	}
}
