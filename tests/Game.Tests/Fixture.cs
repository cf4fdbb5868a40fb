// Shared set-up: each test starts from a reset world with its own PlayerPrefs file.
using System;
using System.IO;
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

		public void Dispose()
		{
			World.Reset();
			if (File.Exists(prefsFile)) File.Delete(prefsFile);
		}
	}
}
