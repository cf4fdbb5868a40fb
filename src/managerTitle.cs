using UnityEngine;

public class managerTitle : MonoBehaviour {

	private float textScale;
	private int scaleMode = 1;
	private float timerStartDelay = 15.0f;
	public float timerDelayControl = 30.0f;
	
	private float resolutionScale;
	
	public Texture2D texture2DTitleScreen;
	public Texture2D texture2DTitleScreenSquare;
	public Texture2D texture2DCopyright;
	private float timerCloseTitleScreen;
	
	private managerGameData gameData;
	
	public Texture2D tex2d_pressStart;

	// Use this for initialization
	void Start () {
        gameData = managerGameData.Instance;
		float screenWidth = Screen.width;

		resolutionScale = (screenWidth / 960.0f);
		
		//bg music
		gameData.playNewBG (1, 1, "TitleTheme");
		
		//aspect ratio
		if (gameData.aspectRatio == 1){
			texture2DTitleScreen = texture2DTitleScreenSquare;
			resolutionScale *= 1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		performScaling ();
		
		// Input is checked before the lockout counts down, so it is first accepted the frame after
		// timerDelayControl reaches 0. With the default 30, that is about one second after Start.
		if (timerDelayControl == 0.0f){
			performTouchCheck ();
		}
		
		if (timerDelayControl > 0.0f){
			timerDelayControl -= 30.0f * Time.deltaTime;
       
			if (timerDelayControl < 1.0f){
				timerDelayControl = 0.0f;
			}
		}
		
		if (timerStartDelay > 0.0f){
			timerStartDelay -= 30.0f * gameData.deltaTime;
       
			if (timerStartDelay < 1.0f){
				timerStartDelay = 0.0f;
			}
		}
		
		if (timerCloseTitleScreen > 0.0f){
			timerCloseTitleScreen -= 30.0f * gameData.deltaTime;
			
			// performTouchCheck sets this timer to 20, which lasts about 0.63 s at 30 units per
			// second before the scene changes.
			if (timerCloseTitleScreen < 1.0f){
				timerCloseTitleScreen = 0.0f;
				Application.LoadLevel ("scene_selectWorld");
			}
		}
	}
	
	private void performScaling (){
		// Pulses textScale. From 0 it grows at 0.5 per second to 1 in 2 s, then shrinks at 0.25
		// per second to 0.75 in 1 s, then grows back in 0.5 s and repeats.
		if (scaleMode == 1 && textScale < 1.0f){
			textScale += 0.5f * Time.deltaTime;
			
			if (textScale >= 1.0f){
				scaleMode = 2;
			}
		}
		
		if (scaleMode == 2 && textScale > 0.75f){
			textScale -= 0.25f * Time.deltaTime;
			
			if (textScale <= 0.75f){
				scaleMode = 1;
			}
		}
	}
	
	private void performTouchCheck (){

		if (Input.GetButton ("Jump") || Input.GetMouseButtonDown (0)) {
			// The zero check lets input trigger the sound and the fade only while no close is
			// pending. Setting the timer to 20 makes further input do nothing while the screen
			// closes.
			if (timerCloseTitleScreen == 0.0f){
				gameData.playSoundEffect (9);
				//white transition
				Instantiate (Resources.Load ("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
				timerCloseTitleScreen = 20.0f;
			}
		}
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && (touch.phase == TouchPhase.Canceled)==false)
			{
				if (timerCloseTitleScreen == 0.0f){
					gameData.playSoundEffect (9);
					//white transition
					Instantiate (Resources.Load ("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
					timerCloseTitleScreen = 20.0f;
				}
			}
		}
	}

	void OnGUI () {
		
		float resolutionScaleForBG = 1.0f;
		float textureYOffset = -0f;
		//aspect ratio
		
		if (gameData.aspectRatio == 1){
			textureYOffset = 150f;
			resolutionScaleForBG = resolutionScaleForBG * 2.0f;
		}
		
		// The top-anchored draw puts the image's top edge at -pos.y, so normally the image starts
		// 150 scaled units above the screen. With aspectRatio 1 the offset is 0, and the doubled
		// square image starts at the top edge.
		DrawImageTopCenterAnchorCenter(new Vector2(0f, (150f - textureYOffset) * resolutionScale), texture2DTitleScreen, resolutionScaleForBG, resolutionScaleForBG);
		
		// The centre-anchored draw subtracts pos.y, so -100 puts the press-start image 100 scaled
		// units below the screen centre.
		DrawImageCenterAnchorCenter (new Vector2 (0f, -100f * resolutionScale), tex2d_pressStart, textScale, textScale);
		
		//Copyright
		DrawImageBottomCenterAnchorBottom(new Vector2(200f * resolutionScale, -35f * resolutionScale), texture2DCopyright, 1f, 1f);
		
		// Change the colour to black.
        GUI.color = Color.black;
       
        // Change the colour to white.
        GUI.color = Color.white;
	}

	private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale) 
	{
		float imageWidth = image.width * resolutionScale * in_xscale; 
		float imageHeight = image.height * resolutionScale * in_yscale;
		GUI.DrawTexture(new Rect(Screen.width / 2.0f + (pos.x - (imageWidth / 2)),  Screen.height / 2.0f - (imageHeight + (pos.y - (imageHeight/ 2))), imageWidth, imageHeight), image, ScaleMode.StretchToFill, true, 10f);
	}
	
	private void DrawImageTopCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale) 
	{
		float imageWidth = image.width * resolutionScale * in_xscale; 
		float imageHeight = image.height * resolutionScale * in_yscale;
		GUI.DrawTexture(new Rect(Screen.width / 2.0f + (pos.x - (imageWidth / 2)),  0f - (imageHeight + (pos.y - (imageHeight / 1))) , imageWidth, imageHeight), image, ScaleMode.StretchToFill, true, 10f);
	}
	
	private void DrawImageBottomCenterAnchorBottom(Vector2 pos, Texture2D image, float in_xscale, float in_yscale) 
	{
		float imageWidth = image.width * resolutionScale * in_xscale; 
		float imageHeight = image.height * resolutionScale * in_yscale;
		GUI.DrawTexture(new Rect(Screen.width / 2.0f + (pos.x - (imageWidth / 2)), Screen.height + (pos.y - (imageHeight * 0.5f)), imageWidth, imageHeight), image, ScaleMode.StretchToFill, true, 10f);
	}
	
	
	
	
}
