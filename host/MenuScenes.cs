// The host's builders for the menu scenes.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void splash() { soundPlayer(); textured(obj("managerSplash1").AddComponent<managerSplash1>()); }
		static void cinematic1() { soundPlayer(); textured(obj("managerCinematic1").AddComponent<managerCinematic1>()); }
		static void title() { soundPlayer(); textured(obj("managerTitle").AddComponent<managerTitle>()); }
		static void controlDisplay() { soundPlayer(); textured(obj("managerControlDisplay").AddComponent<managerControlDisplay>()); }
		static void cinematic2() { soundPlayer(); textured(obj("managerCinematic2").AddComponent<managerCinematic2>()); }

		/// <summary>Where world button K sits (viewport units): one column down the middle of the screen.</summary>
		public static Vector2 worldButtonAt(int k) { return new Vector2(0.5f, 0.9f - 0.125f * k); }

		/// <summary>Where the stage select buttons sit (viewport units).</summary>
		public static readonly Vector2 stageLeftAt = new Vector2(0.1f, 0.5f), stageRightAt = new Vector2(0.9f, 0.5f),
			stageStartAt = new Vector2(0.8f, 0.15f), stageCancelAt = new Vector2(0.2f, 0.15f);

		/// <summary>World select: button K holds worldIdentity K and is world K+1.</summary>
		static void selectWorld()
		{
			soundPlayer();
			managerWorldSelect m = textured(obj("managerWorldSelect").AddComponent<managerWorldSelect>());
			var buttons = new Mobile_ButtonWorld[7];
			for (int k = 0; k < 7; k++)
			{
				buttons[k] = button("button" + k, worldButtonAt(k)).AddComponent<Mobile_ButtonWorld>();
				buttons[k].worldIdentity = k;
			}
			m.button0 = buttons[0]; m.button1 = buttons[1]; m.button2 = buttons[2]; m.button3 = buttons[3];
			m.button4 = buttons[4]; m.button5 = buttons[5]; m.button6 = buttons[6];
		}

		static void selectStage()
		{
			soundPlayer();
			managerStageSelect m = textured(obj("managerStageSelect").AddComponent<managerStageSelect>());
			m.buttonLeft = button("buttonLeft", stageLeftAt).AddComponent<Mobile_Button>();
			m.buttonRight = button("buttonRight", stageRightAt).AddComponent<Mobile_Button>();
			m.buttonStart = button("buttonStart", stageStartAt).AddComponent<Mobile_Button>();
			m.buttonCancel = button("buttonCancel", stageCancelAt).AddComponent<Mobile_Button>();
		}

		/// <summary>A screen button: a GUITexture at the viewport position, its inset the texture's size centred there.</summary>
		static GameObject button(string name, Vector2 at)
		{
			GameObject g = obj(name, new Vector3(at.x, at.y, 0));
			GUITexture t = g.AddComponent<GUITexture>();
			t.texture = placeholder(name);
			t.pixelInset = new Rect(-t.texture.width / 2f, -t.texture.height / 2f, t.texture.width, t.texture.height);
			return g;
		}
	}
}
