// The host's builders for the menu scenes.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void splash() { textured(obj("managerSplash1").AddComponent<managerSplash1>()); soundPlayer(); }
		static void cinematic1() { textured(obj("managerCinematic1").AddComponent<managerCinematic1>()); soundPlayer(); }
		static void title() { textured(obj("managerTitle").AddComponent<managerTitle>()); soundPlayer(); }
		static void selectWorld() { textured(obj("managerWorldSelect").AddComponent<managerWorldSelect>()); soundPlayer(); }
		static void controlDisplay() { textured(obj("managerControlDisplay").AddComponent<managerControlDisplay>()); soundPlayer(); }
		static void selectStage() { textured(obj("managerStageSelect").AddComponent<managerStageSelect>()); soundPlayer(); }
		static void cinematic2() { textured(obj("managerCinematic2").AddComponent<managerCinematic2>()); soundPlayer(); }
	}
}
