/*
 * Shows a splash image centred and scaled to screen width, then fades to white and loads
 * scene_cinematic1. Three countdowns run in Update at 30 units per second: the display timer hands
 * off to the fade timer, which spawns the fade prefab and starts the close timer, which loads the
 * scene.
 */
using UnityEngine;

public class managerSplash1 : MonoBehaviour {

	public Texture2D splashScreen;
	
	private float timerDisplay = 100.0f;
	private float timerStartFadeout = 100.0f;
	private float timerCloseScreen;

	private float resolutionScale;

	// Use this for initialization
	void Start () {
		resolutionScale = Screen.width / 960.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (timerDisplay > 0.0f){
			timerDisplay -= 30.0f * Time.deltaTime;
			
			if (timerDisplay < 1.0f){
				timerDisplay = 0.0f;
				// After about 3.3 s this restarts the fade timer at 2, so the fade follows within
				// a few frames.
				timerStartFadeout = 2.0f;
			}
		}
		
		if (timerCloseScreen > 0.0f){
			timerCloseScreen -= 30.0f * Time.deltaTime;
			if (timerCloseScreen < 1.0f){
				timerCloseScreen = 0.0f;
				Application.LoadLevel ("scene_cinematic1");
			}
		}
		
		if (timerStartFadeout > 0.0f){
			timerStartFadeout -= 30.0f * Time.deltaTime;
			
			if (timerStartFadeout < 1.0f){
				timerStartFadeout = 0.0f;
				
				if (timerCloseScreen == 0.0f){
					Instantiate (Resources.Load ("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
					// 20 units lasts about 0.63 s before the close block above loads the scene,
					// and the non-zero value stops a second fade from spawning.
					timerCloseScreen = 20.0f;
				}
				
			}
		}
	}
	
	void OnGUI () {
		DrawImageCenterAnchorCenter (Vector2.zero, splashScreen, 1.0f, 1.0f);
	}

	private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale) {
		float imageWidth = image.width * resolutionScale * in_xscale; 
		float imageHeight = image.height * resolutionScale * in_yscale;
		GUI.DrawTexture(new Rect(Screen.width / 2.0f + (pos.x - (imageWidth / 2)),  Screen.height / 2.0f - (imageHeight + (pos.y - (imageHeight / 2))), imageWidth, imageHeight), image, ScaleMode.StretchToFill, true, 10f);
	}

}
