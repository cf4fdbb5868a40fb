/*
 * Runs the world-select screen: after a startup lock, touch buttons or the Jump button choose a
 * world, play a sound, spawn a white fade and start timerCloseScreen. When that timer runs out,
 * the next scene is loaded according to the chosen world. Input is polled only while no close is
 * pending.
 */
using System;
using UnityEngine;

[Serializable]
public class managerWorldSelect : MonoBehaviour
{
	private float resolutionScale;

	public Texture2D texture2DBackground;

	private float timerCloseScreen;

	private managerGameData gameData;

	private bool buttonTouched;

	public Mobile_ButtonWorld button0;

	public Mobile_ButtonWorld button1;

	public Mobile_ButtonWorld button2;

	public Mobile_ButtonWorld button3;

	public Mobile_ButtonWorld button4;

	public Mobile_ButtonWorld button5;

	public Mobile_ButtonWorld button6;

	private float timerStartDelay = 15f;

	/// <summary>
	/// Input is blocked until this counts down from 35, about 1.1 s at 30 units per second.
	/// </summary>
	public float timerDelayControl = 35f;

	public managerWorldSelect()
	{
	}

	private void Start()
	{
		this.gameData = managerGameData.Instance;
		float single = (float)Screen.width;
		// Background size is scaled from a layout 960 pixels wide: a 1920-wide screen gives 2, or
		// 2.6 when aspectRatio is exactly 1.
		this.resolutionScale = single / 960f;
		Resources.UnloadUnusedAssets();
		// -2 is SleepTimeout.SystemSetting, which leaves screen dimming to the device settings.
		Screen.sleepTimeout = -2;
		if (this.gameData.aspectRatio == 1f)
		{
			this.resolutionScale = this.resolutionScale * 1.3f;
		}
	}

	private void Update()
	{
		// Buttons are checked before Jump, so a button touch in the same frame starts the close,
		// and the Jump check then sees timerCloseScreen nonzero and does nothing.
		if (this.timerDelayControl == 0f && this.timerCloseScreen == 0f)
		{
			this.checkButtons();
			this.performTouchCheck();
		}
		if (this.timerDelayControl > 0f)
		{
			this.timerDelayControl -= 30f * Time.deltaTime;
			if (this.timerDelayControl < 1f)
			{
				this.timerDelayControl = 0f;
			}
		}
		if (this.timerStartDelay > 0f)
		{
			this.timerStartDelay -= 30f * this.gameData.deltaTime;
			if (this.timerStartDelay < 1f)
			{
				this.timerStartDelay = 0f;
			}
		}
		if (this.timerCloseScreen > 0f)
		{
			this.timerCloseScreen -= 30f * this.gameData.deltaTime;
			if (this.timerCloseScreen < 1f)
			{
				// Every world starts at stage 1. World 7 also equips a fixed power set and goes
				// straight into a stage scene with the boss theme; world 1 goes to the control
				// display and the others go to stage select.
				this.gameData.currentStage = 1;
				this.timerCloseScreen = 0f;
				if (this.gameData.currentWorld == 7)
				{
					this.gameData.equippedPower1 = 1;
					this.gameData.equippedPower2 = 8;
					this.gameData.equippedPower3 = 6;
					this.gameData.equippedPower4 = 10;
					this.gameData.equippedPower5 = 3;
					this.gameData.currentStage = 1;
					Application.LoadLevel("scene_world6_1");
					this.gameData.playNewBG(1, 1, "BossTheme");
					return;
				}
				if (this.gameData.currentWorld != 1)
				{
					Application.LoadLevel("scene_selectStage");
				}
				else
				{
					Application.LoadLevel("scene_controlDisplay");
				}
			}
		}
	}

	private void checkButtons()
	{
		if (this.button0 && this.button0.CheckButtonTouch())
		{
			this.selectWorld(1);
		}
		if (this.button1 && this.button1.CheckButtonTouch())
		{
			this.selectWorld(2);
		}
		if (this.button2 && this.button2.CheckButtonTouch())
		{
			this.selectWorld(3);
		}
		if (this.button3 && this.button3.CheckButtonTouch())
		{
			this.selectWorld(4);
		}
		if (this.button4 && this.button4.CheckButtonTouch())
		{
			this.selectWorld(5);
		}
		if (this.button5 && this.button5.CheckButtonTouch())
		{
			this.selectWorld(6);
		}
		if (this.button6 && this.button6.CheckButtonTouch())
		{
			this.selectWorld(7);
		}
	}

	private void OnGUI()
	{
		this.DrawImageTopCenterAnchorCenter(Vector2.zero, this.texture2DBackground, 1f, 1f);
	}

	private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float width = (float)image.width * this.resolutionScale * in_xscale;
		float height = (float)image.height * this.resolutionScale * in_yscale;
		float left = (float)Screen.width / 2f + (pos.x - width / 2f);
		// Vertically centered: top works out to half the screen height minus half the image height
		// minus pos.y, so a positive pos.y moves the image up.
		float top = (float)Screen.height / 2f - (height + (pos.y - height / 2f));
		GUI.DrawTexture(new Rect(left, top, width, height), image, ScaleMode.StretchToFill, true, 10f);
	}

	private void DrawImageTopCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float width = (float)image.width * this.resolutionScale * in_xscale;
		float height = (float)image.height * this.resolutionScale * in_yscale;
		float left = (float)Screen.width / 2f + (pos.x - width / 2f);
		// The height terms cancel, so top is -pos.y: with pos at zero, the image's top edge sits
		// on the screen's top edge, centered horizontally.
		float top = 0f - (height + (pos.y - height));
		GUI.DrawTexture(new Rect(left, top, width, height), image, ScaleMode.StretchToFill, true, 10f);
	}

	private void performTouchCheck()
	{
		// Jump always picks world 2 and does not set buttonTouched; once closing starts, Update
		// stops calling this.
		if (Input.GetButton("Jump") && this.timerCloseScreen == 0f)
		{
			this.gameData.currentWorld = 2;
			this.gameData.playSoundEffect(9);
			UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
			this.timerCloseScreen = 20f;
		}
	}

	private void selectWorld(int in_worldID)
	{
		// buttonTouched is never cleared, so only the first selection on this screen counts.
		if (!this.buttonTouched)
		{
			this.buttonTouched = true;
			this.gameData.currentWorld = in_worldID;
			this.gameData.playSoundEffect(9);
			UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
			this.timerCloseScreen = 20f;
		}
	}
}
