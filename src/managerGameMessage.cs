/*
 * Slides a banner texture left to right across the screen and then destroys its own GameObject.
 * Start sets the start point and a height-based scale, Update moves the point at a speed chosen by
 * stage, and OnGUI draws the texture centred on that point.
 */
using UnityEngine;

public class managerGameMessage : MonoBehaviour {
		
    public Texture2D displayTexture;
	public int offsetY;
	public float modScale = 1f;
	
	private float xspeed;
	private float displayStage;
	private Vector2 positionDraw;

	private float xOffset;

	private float resolutionScale;
	private float height;
	
	void Start () {
		positionDraw = new Vector2 (-700.0f, -100f);
		height = Screen.height;
	 	resolutionScale = height / 640.0f;
		
		positionDraw.y += offsetY;
	}
	
	void Update () {

		// Starting at x -700 and moving 900 per second, the banner reaches -100 in about 0.67 s.
		// It crawls the 200 units to 100 at 80 per second in 2.5 s, then rushes past 700 and is
		// removed.
		if (positionDraw.x < 1100.0f) {displayStage = 0.0f;}
		if (positionDraw.x > -100.0f && positionDraw.x < 100.0f) {displayStage = 1.0f;}
		if (positionDraw.x > 100.0f) {displayStage = 2.0f;}
		
		if (positionDraw.x > 700.0f) {Destroy (this.gameObject);}
		
		if (displayStage == 0.0f || displayStage == 2.0f) {
			positionDraw.x += 900.0f * Time.deltaTime;
		}
		
		if (displayStage == 1.0f) {
			positionDraw.x += 80.0f * Time.deltaTime;
		}
		
	}

	void OnGUI () {
		GUI.depth = -6;
		DrawImageCenterAnchorCenter (positionDraw * resolutionScale, displayTexture, modScale * 1.0f, modScale * 1.0f);
	}

	private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale) 
	{
		float imageWidth = image.width * resolutionScale * in_xscale; 
		float imageHeight = image.height * resolutionScale * in_yscale;
		GUI.DrawTexture(new Rect(Screen.width / 2 + (pos.x - (imageWidth / 2)),  height / 2f + (pos.y - (imageHeight / 2)), imageWidth, imageHeight), image, ScaleMode.StretchToFill, true, 10f);
	}

	
}
