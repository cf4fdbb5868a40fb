/*
 * Runs a timed cinematic: on start it plays background music, keeps the screen awake and spawns a
 * save-data prefab, then Update moves through stages each time a shared countdown reaches zero.
 * Stage 1 scrolls two images upward over a fixed background for about 40 seconds, stage 2 spawns a
 * white fade-out, and stage 3 loads the title scene. OnGUI draws the images only during stages 1
 * and 2, sized against a 960-pixel-wide reference.
 */
using UnityEngine;

public class managerCinematic2 : MonoBehaviour
{
	public Texture2D scene1_cell1;
	public Texture2D scene1_cell2;
	public Texture2D scene1_cell3;
	public Texture2D scene1_cell4;
	
	int stageCurrent = 1;
	int stepCurrent = 1;
	
	/// <summary>
	/// Falls by 30 units per second, so 1200 lasts 40 seconds and 10 about a third of a second.
	/// </summary>
	float timerPushNextStep;
	
	float resolutionScale;
	/// <summary>
	/// Vertical offsets in screen pixels; raising them moves the images upward, at 75 pixels per
	/// second.
	/// </summary>
	float scene1_offsety1 = -920;
	float scene1_offsety2 = -1980;
	
	managerGameData gameData;
	
	void Start ()
	{
		gameData = managerGameData.Instance;
		gameData.playNewBG(0, 0, "VictoriousDay");
		
		timerPushNextStep = 1200;
		
		float screenWidth = Screen.width;
		resolutionScale = screenWidth / 960;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		GameObject SaveDataManager = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/SaveDataManager")) as GameObject;
	}
	
	void Update ()
	{
		if(timerPushNextStep > 0)
		{
			timerPushNextStep -= 30 * Time.deltaTime;
			// Snapping to exactly zero lets the stage checks use == 0; a negative value would stop
			// every stage from advancing.
			if(timerPushNextStep < 1)
			{
				timerPushNextStep = 0;
			}
		}
		
		
		if(stageCurrent == 1)
		{
			scene1_offsety1 += 75 * Time.deltaTime;
			scene1_offsety2 += 75 * Time.deltaTime;
			
			if(timerPushNextStep == 0)
			{
				timerPushNextStep = 10;
				stageCurrent = 2;
			}
		}
		
		if(stageCurrent == 2 && timerPushNextStep == 0)
		{
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
			timerPushNextStep = 20;
			stageCurrent = 3;
		}
		
		if(stageCurrent == 3 && timerPushNextStep == 0)
		{
			// Stage 3 stays set, so the load is requested again every two seconds while this scene
			// keeps running.
			timerPushNextStep = 60;
			Application.LoadLevel("scene_title");
		}
	}
	
	void performTouchCheck()
	{
		if(Input.GetMouseButtonDown(0))
		{
		}
	}
	
	void OnGUI()
	{
		if(stageCurrent == 1 || stageCurrent == 2)
		{
			DrawImageCenterAnchorCenter(new Vector2(0,0), scene1_cell1, 1.0f, 1.0f); //Bg

			DrawImageCenterAnchorCenter(new Vector2(0,0+scene1_offsety1), scene1_cell2, 1.0f, 1.0f); //Gorl
			DrawImageCenterAnchorCenter(new Vector2(0,0+scene1_offsety2), scene1_cell3, 1.0f, 1.0f); //Trophy
		}
		
	}
	
	void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
    {
        float width = image.width * resolutionScale * in_xscale;
        float height = image.height * resolutionScale * in_yscale;
        
        // The top edge works out to Screen.height/2 - height/2 - pos.y, so the image is centred
        // and positive pos.y shifts it up.
        GUI.DrawTexture(new Rect(Screen.width / 2 + (pos.x - width / 2),  Screen.height / 2 - (height + (pos.y - height / 2)), width, height), image, ScaleMode.StretchToFill, true, 10.0f );
    }
}
