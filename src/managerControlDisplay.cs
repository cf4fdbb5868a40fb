/*
 * Shows one background image scaled to the screen width, shrunk to 90% on screens wider than
 * 1.7:1, and on the first click or tap spawns a white fade-out and loads the stage-select scene
 * about two-thirds of a second later.
 */
using UnityEngine;

public class managerControlDisplay : MonoBehaviour
{
	public Texture2D scene1_cell1;
	
	float resolutionScale;
	
	/// <summary>
	/// Zero means idle and waiting for a click; a positive value means the transition is running.
	/// </summary>
	float timerPushNextStep;
	
	float aspectRatio;
	float drawScale = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		resolutionScale = screenWidth / 960;
		aspectRatio = screenWidth / screenHeight;
		// A 16:9 screen (about 1.78) draws at 0.9, while 4:3 (about 1.33) keeps full size.
		if(aspectRatio > 1.7f)
		{
			drawScale = 0.9f;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(timerPushNextStep > 0)
		{
			timerPushNextStep -= 30 * Time.deltaTime;
			if(timerPushNextStep < 1)
			{
				Application.LoadLevel("scene_selectStage");
			}
		}
		
		performTouchCheck();
	}
	
	
	void performTouchCheck()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Clicks are accepted only while idle, so repeated taps cannot spawn extra fades.
			if(timerPushNextStep == 0)
			{
				if(timerPushNextStep == 0)
				{
					Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
					timerPushNextStep = 20;
				}
			}
		}
	}
	
	void OnGUI()
	{

		DrawImageCenterAnchorCenter(new Vector2(0,0), scene1_cell1, drawScale, drawScale); //Bg
	}
	
	void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
    {
        float width = image.width * resolutionScale * in_xscale;
        float height = image.height * resolutionScale * in_yscale;
        
        GUI.DrawTexture(new Rect(Screen.width / 2 + (pos.x - width / 2),  Screen.height / 2 - (height + (pos.y - height / 2)), width, height), image, ScaleMode.StretchToFill, true, 10.0f );
    }
}
