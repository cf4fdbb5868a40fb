// Shared set-up: each test starts from a reset world with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public abstract class WorldTest : IDisposable
	{
		protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

		protected WorldTest()
		{
			PlayerPrefs.path = prefsFile;
			UnityEngine.Random.seed = 1;
			Game.Boot();
		}

		/// <summary>Loads the scene the way LoadLevel does and runs its Starts.</summary>
		protected static void Load(string scene)
		{
			Application.LoadLevel(scene);
			World.LoadLevel();
			World.Step();
		}

		protected static managerGameData Data { get { return managerGameData.Instance; } }

		public static T One<T>() where T : Component { return World.all.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null); }
		public static gameplayManager Referee { get { return One<gameplayManager>(); } }
		/// <summary>The stage's first or second hero.</summary>
		public static managerHero Hero(int i) { return (i == 1 ? Referee.Hero1 : Referee.Hero2).GetComponent<managerHero>(); }
		/// <summary>The live copies of the named prefab.</summary>
		public static GameObject[] Clones(string name) { return World.all.Where(g => g.name == name + "(Clone)").ToArray(); }

		/// <summary>Objects made inside, with their fields set, are woken together as a scene's objects are.</summary>
		public static void Scene(Action build)
		{
			World.BeginScene();
			try { build(); }
			finally { World.EndScene(); }
		}

		/// <summary>A trigger box of the size on the object.</summary>
		public static BoxCollider Trigger(GameObject g, Vector3 size)
		{
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size;
			b.isTrigger = true;
			return b;
		}

		/// <summary>Runs frames until the condition holds, at most the given count; true when it did.</summary>
		public static bool Until(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				World.Step();
			}
			return done();
		}

		/// <summary>Runs the stage until play unlocks.</summary>
		public static void Unlock() { Assert.True(Until(() => !managerGameData.Instance.gameLock, 400)); }

		public void Dispose()
		{
			World.Reset();
			if (File.Exists(prefsFile)) File.Delete(prefsFile);
		}
	}
}
