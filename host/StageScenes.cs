// The host's builder for the stage scenes.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void stage(string name) { soundPlayer(); }
	}
}
