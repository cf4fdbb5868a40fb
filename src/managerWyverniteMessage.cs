/*
 * Shows a message image that fades in, holds and fades out before destroying its object, while
 * briefly swapping the background music to a fanfare. Start remembers the name of the playing
 * clip, and Update restores it after about 2 s, independently of the display steps.
 */
using System;
using UnityEngine;

[Serializable]
public class managerWyverniteMessage : MonoBehaviour
{
	public Texture2D tex2d_message;

	private int displayMode;

	private float timerPushNextStep = 80f;

	private float resolutionScale;

	private float alphaCurrent;

	private float timerReplayMusic = 60f;

	private string previousAudio;

	private managerGameData gameData;

	public managerWyverniteMessage()
	{
	}

	private void Start()
	{
		float single = (float)Screen.width;
		float single1 = (float)Screen.height;
		// Here the scale is the screen's aspect ratio: 1920 by 1080 gives about 1.78.
		this.resolutionScale = single / single1;
		this.gameData = managerGameData.Instance;
		this.previousAudio = this.gameData.audio.clip.name;
		this.gameData.playNewBG(0, 0, "Fanfare");
	}

	private void Update()
	{
		if (this.timerReplayMusic > 0f)
		{
			this.timerReplayMusic -= 30f * Time.deltaTime;
			if (this.timerReplayMusic < 1f)
			{
				this.timerReplayMusic = 0f;
				this.gameData.playNewBG(1, 1, this.previousAudio);
			}
		}
		if (this.displayMode == 0 && this.alphaCurrent < 1f)
		{
			// At 0.4 per second the fade takes about 2.4 s before snapping to 1 at 0.975; the hold
			// then lasts 80 units, about 2.6 s.
			this.alphaCurrent += 0.4f * Time.deltaTime;
			if (this.alphaCurrent > 0.975f)
			{
				this.alphaCurrent = 1f;
				this.displayMode = 1;
			}
		}
		if (this.displayMode == 1 && this.timerPushNextStep > 0f)
		{
			this.timerPushNextStep -= 30f * Time.deltaTime;
			if (this.timerPushNextStep < 1f)
			{
				this.timerPushNextStep = 0f;
				this.displayMode = 2;
			}
		}
		if (this.displayMode == 2)
		{
			this.alphaCurrent -= 0.4f * Time.deltaTime;
			if (this.alphaCurrent < 0.025f)
			{
				this.alphaCurrent = 0f;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void OnGUI()
	{
		// The alpha tints only this draw; restoring opaque white keeps later GUI drawing
		// unaffected.
		GUI.color = new UnityEngine.Color(1f, 1f, 1f, this.alphaCurrent);
		this.DrawImageTopCenterAnchorCenter(new Vector2(100f, 0f), this.tex2d_message, 0.7f, 0.7f);
		GUI.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
	}

	private void DrawImageTopCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float width = (float)image.width * this.resolutionScale * in_xscale;
		float height = (float)image.height * this.resolutionScale * in_yscale;
		// pos is scaled too, so (100, 0) at a scale of 1.78 puts the image's center 178 pixels
		// right of screen center, with its top at the top edge.
		float left = (float)Screen.width / 2f + (pos.x * this.resolutionScale - width / 2f);
		float top = 0f - (height + (pos.y * this.resolutionScale - height));
		GUI.DrawTexture(new Rect(left, top, width, height), image, ScaleMode.StretchToFill, true, 10f);
	}
}
