/*
 * Plays a timed full-screen cutscene that steps through a fixed sequence of image scenes and then
 * loads the title scene. Update counts one shared timer, timerPushNextStep, down; each time it
 * reaches zero, the current stage sets a new duration and advances stageCurrent. OnGUI reads
 * stageCurrent and the offsets and scales that Update animates to choose what to draw. A tap or
 * click jumps straight to stage 6, near the end. All drawing goes through
 * DrawImageCenterAnchorCenter, which sizes images by screen width against a 960-pixel base.
 */
using UnityEngine;

public class managerCinematic1 : MonoBehaviour 
{
	public Texture2D scene_cloudElipse;
	/// <summary>
	/// Stages 1 to 4 each show one scene, stages 5 and 6 share the floating cells, and stages 6 and
	/// 7 run the fade and the level load.
	/// </summary>
	private int stageCurrent = 1;
	private float timerPushNextStep;
	
	public Texture2D scene1_cell1;
	private float scene1_offsetx1 = 60f;
	
	public Texture2D scene2_cell1;
	private float scene2_offsetx1 = -40f;

	public Texture2D scene3_cell1;
	private int stepCurrent = 1;
	private float scene3_scale = 1.0f;
	
	public Texture2D scene4_cell1;
	private float scene4_scale = 1.0f;
	
	public Texture2D scene5_cell1;
	public Texture2D scene5_cell2;
	public Texture2D scene5_cell3;
	public Texture2D scene5_cell4;
	public Texture2D scene5_cell5;
	
	private float scene5_cell1scale = 1.0f;
	private float scene5_cell2scale = 1.0f;
	private float scene5_cell3scale = 1.0f;
	private float scene5_cell4scale = 1.0f;
	private float scene5_cell5scale = 1.0f;
	
	private Vector2 scene5_offset1;
	private Vector2 scene5_offset2;
	private Vector2 scene5_offset3;
	private Vector2 scene5_offset4;
	
	private float resolutionScale;
	
	private managerGameData gameData;						// Reference to the managerGameData class instance
	
	void Start () 
	{
		gameData = managerGameData.Instance;
		gameData.playNewBG(0,0,"BossTheme");
		
		// The timer drains 30 units per second, so 70 gives the first scene about 2.3 seconds.
		timerPushNextStep = 70.0f;
		
		int current_resolution_width_default = 960;
		float current_resolution_width = Screen.width * 1.0f;
		// On a 1920-pixel-wide screen this is 2.0, which doubles every drawn image size.
		resolutionScale = current_resolution_width / current_resolution_width_default ;
		
		// Prevent the screen from sleeping
  		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () 
	{
		performTouchCheck();
		
		// Advance the cutscene step
   		if (timerPushNextStep > 0f)
		{
			timerPushNextStep -= 30.0f * Time.deltaTime;
			// Snapping to exactly 0 matters because the stage checks below advance only on
			// timerPushNextStep == 0.
			if (timerPushNextStep < 1f)
			{
				timerPushNextStep = 0;
			}
		}
		
		// Stage (Eruption Scene)
		if (stageCurrent == 1)
		{
			if (scene1_offsetx1 > -100f)
			{
				scene1_offsetx1 -= 30.0f * Time.deltaTime;
			}
			if (timerPushNextStep == 0f)
			{
				timerPushNextStep = 80.0f;
				stageCurrent = 2;
			}
		}
		
		// Stage (Lightning Scene)
		if (stageCurrent == 2)
		{
			if (scene2_offsetx1 < 20f)
			{
				scene2_offsetx1 += 15.0f * Time.deltaTime;
			}
			if (timerPushNextStep == 0f)
			{
				timerPushNextStep = 100.0f;
				stageCurrent = 3;
			}
		}
		
		// Stage (Gods)
		if (stageCurrent == 3)
		{
			// Growing 0.05 per second over 100 timer units (about 3.3 seconds), the scale ends
			// near 1.17, so the 1.25 cap is not reached.
			if (scene3_scale < 1.25f)
			{
				scene3_scale += 0.05f * Time.deltaTime;
			}
			if (timerPushNextStep == 0f)
			{
				timerPushNextStep = 80.0f;
				stageCurrent = 4;
			}
		}
		
		// Stage (Heroes)
		if (stageCurrent == 4)
		{
			if (scene4_scale < 1.25f)
			{
				scene4_scale += 0.05f * Time.deltaTime;
			}
			if (timerPushNextStep == 0f)
			{
				timerPushNextStep = 80.0f;
				stageCurrent = 5;
			}
		}
		
		// Stage (Floating Effects)
		if (stageCurrent == 5 || stageCurrent == 6)
		{
			// Force move to the next stage (stage 6)
			if (timerPushNextStep == 0f && stageCurrent == 5)
			{
				// Stage 6 then lasts 30 units, about one second, while the cells keep scaling and
				// drifting.
				timerPushNextStep = 30.0f;
				stageCurrent = 6;
			}
		
			// Scale cells 1, 3 and 5 up, cells 2 and 4 down
				if (scene5_cell1scale < 1.85f)
				{
					scene5_cell1scale += 0.0125f * Time.deltaTime;
				}
				if (scene5_cell2scale > 0.35f)
				{
					scene5_cell2scale -= 0.025f * Time.deltaTime;
				}
				if (scene5_cell3scale < 1.85f)
				{
					scene5_cell3scale += 0.025f * Time.deltaTime;
				}
				if (scene5_cell4scale > 0.35f)
				{
					scene5_cell4scale -= 0.025f * Time.deltaTime;
				}
				if (scene5_cell5scale < 1.85f)
				{
					scene5_cell5scale += 0.025f * Time.deltaTime;
				}
			// Offset
				scene5_offset1 += new Vector2(-10f,5f) * Time.deltaTime;
				scene5_offset2 += new Vector2(-15f,-10f) * Time.deltaTime;
				
				scene5_offset3 += new Vector2(10f,5f) * Time.deltaTime;
				scene5_offset4 += new Vector2(15f,-10f) * Time.deltaTime;
		}	
		
		// Stage (Title Screen)
		if (stageCurrent == 6)
		{
			if (timerPushNextStep == 0f)
			{
				// The fade is spawned once, and stage 7 keeps drawing the scene 5 cells beneath it
				// for 20 units before loading the title.
				Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
				timerPushNextStep = 20.0f;
				stageCurrent = 7;
			}
		}
		
		if (stageCurrent == 7)
		{
			if (timerPushNextStep == 0f)
			{
				// Moving the timer off 0 keeps this branch from calling LoadLevel again on every
				// following frame.
				timerPushNextStep = 60.0f;
				Application.LoadLevel("scene_title");
			}
		}
	}
	
	void performTouchCheck()
	{
		if (Input.GetMouseButtonDown(0)) 
   		{
   			// The timer is not reset here, so a skip waits out the rest of the current step. For
   			// example, a tap in stage 1 with 40 units left shows stage 6 for about 1.3 seconds
   			// before the fade.
   			if (stageCurrent != 6 && stageCurrent != 7)
   			{
   				stageCurrent = 6;
   			}
   		}
	}
	
	void OnGUI()
	{
		// Scene 1, draw two images.
		if (stageCurrent == 1)
		{
			// Offsets for scenes 1 and 2 are raw pixels, whereas scene 5 multiplies its positions
			// by resolutionScale. The cloud ellipse is drawn second, so it overlays the cell.
			DrawImageCenterAnchorCenter(new Vector2(0f + scene1_offsetx1,0), scene1_cell1,1f, 1f);
			DrawImageCenterAnchorCenter(new Vector2(10f,0), scene_cloudElipse,1.1f, 1.1f);
		}
		
		// Scene 2, draw two images.
		if (stageCurrent == 2)
		{
			DrawImageCenterAnchorCenter(new Vector2(0f + scene2_offsetx1,0), scene2_cell1,1f, 1f);
			DrawImageCenterAnchorCenter(new Vector2(10f,0), scene_cloudElipse,1.1f, 1.1f);
		}
		
		// Scene 3, draw one image scale tone
		if (stageCurrent == 3)
		{
			DrawImageCenterAnchorCenter(new Vector2(0,0), scene3_cell1, scene3_scale, scene3_scale);
		}
		
		// Scene 4, draw one image scale tone
		if (stageCurrent == 4)
		{
			DrawImageCenterAnchorCenter(new Vector2(0,0), scene4_cell1, scene4_scale, scene4_scale);
		}
		
		// Scene 5, draw with various scale and movement
		if (stageCurrent == 5 || stageCurrent == 6 || stageCurrent == 7)
		{
			DrawImageCenterAnchorCenter((new Vector2(0,0)) * resolutionScale, scene5_cell1, 1.0f * scene5_cell1scale, 1.0f * scene5_cell1scale);
			DrawImageCenterAnchorCenter(
			(new Vector2(-150f, 150f) * resolutionScale) + (scene5_offset1 * resolutionScale), scene5_cell2, 1.0f * scene5_cell2scale, 1.0f * scene5_cell2scale);
			
			DrawImageCenterAnchorCenter(
			(new Vector2(-200f, -50f) * resolutionScale) + (scene5_offset2 * resolutionScale), scene5_cell3, 1.0f * scene5_cell3scale, 1.0f * scene5_cell3scale);
			
			DrawImageCenterAnchorCenter(
			(new Vector2(150f, 150f) * resolutionScale) + (scene5_offset3 * resolutionScale), scene5_cell4, 1.0f * scene5_cell4scale, 1.0f * scene5_cell4scale);
			DrawImageCenterAnchorCenter(
			(new Vector2(200f, -50f) * resolutionScale) + (scene5_offset4 * resolutionScale), scene5_cell5, 1.0f * scene5_cell5scale, 1.0f * scene5_cell5scale);
		}
	}
	
	private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		// With resolutionScale 2 and a 400-pixel-wide image at scale 1, the width is 800, and the
		// left edge sits at Screen.width/2 + pos.x - 400.
		float width		= image.width * resolutionScale * in_xscale;
		float height	= image.height * resolutionScale * in_yscale;
		
		// The y term reduces to Screen.height/2 - height/2 - pos.y, so a positive pos.y moves the
		// image up even though GUI coordinates grow downward.
		GUI.DrawTexture(new Rect ( 
		Screen.width/2f + (pos.x - width/2), 
		Screen.height/2f - (height + (pos.y - height/2)), width, height), image, ScaleMode.StretchToFill, true, 10F); 
	}
}
