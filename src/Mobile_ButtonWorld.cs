using UnityEngine;

/// <summary>
/// World-select button that draws its own texture plus a star-rating overlay through OnGUI, and
/// reports taps via CheckButtonTouch or CheckButtonHold.
/// </summary>
public class Mobile_ButtonWorld : MonoBehaviour
{
	public bool	activated = true;				// Controls whether or not its functionality will be invoked
	public int worldIdentity = 0;
	private managerGameData	gameData;			// Reference to the managerGameData class instance
	
	private float delay;						// Used when a delay runs after you activate the button (to prevent repeated spam tapping)
	public float delayTime = 5f;
	
	private GameObject	controlledObject;		// Reference to the gameobject that this button controls.
	
	// Get resolution scalers
	public bool scaleTargetMobile = true;
	private float scaleHorizontal;
	private float scaleVertical;
	private GUITexture buttonTexture;
	private	Texture2D textureGraphic;
	private Texture2D ratingTexture;
	private float resolutionScale;
	public float scaleOverride = 1.0f;
	public float forceScaleTextureSize = 1.0f;
	public int scaleMode = 0;
	
	// Get button graphics
	private Color buttonUnpressed;
	private Color buttonPressed;
	private Color guicolor;
	public bool animatePress = false;
	private float timer_animatePress = 0;
	
	// Determine what stars to show them
	private void setRatingTexture()
	{
		// Default to 0 stars.
		string graphicPath = "Graphic/HUD/world_rating0";
		
		// World 1 Stage
		if (worldIdentity == 1)
		{
			// Index 1 alone gives one star; index 0 gives two, and both 0 and 1 give three. Each
			// world N reads the pair at indices 2N-2 and 2N-1.
			if (gameData.saveData[1] == "1") {graphicPath = "Graphic/HUD/world_rating1";}
			if (gameData.saveData[0] == "1") 
			{
				graphicPath = "Graphic/HUD/world_rating2";
				if (gameData.saveData[1] == "1") {graphicPath = "Graphic/HUD/world_rating3";}
			}
		}
		
		// World 2 Stage
		if (worldIdentity == 2)
		{
			if (gameData.saveData[3] == "1") {graphicPath = "Graphic/HUD/world_rating1";}
			if (gameData.saveData[2] == "1") 
			{
				graphicPath = "Graphic/HUD/world_rating2";
				if (gameData.saveData[3] == "1") {graphicPath = "Graphic/HUD/world_rating3";}
			}
			// A value of "999" at index 19 destroys worlds 2 to 5. Destroy takes effect at the end
			// of the frame, so the rest of setRatingTexture and Start still run on this object.
			if (gameData.saveData[19] == "999")
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		
		// World 3 Stage
		if (worldIdentity == 3)
		{
			if (gameData.saveData[5] == "1") {graphicPath = "Graphic/HUD/world_rating1";}
			if (gameData.saveData[4] == "1") 
			{
				graphicPath = "Graphic/HUD/world_rating2";
				if (gameData.saveData[5] == "1") {graphicPath = "Graphic/HUD/world_rating3";}
			}
			if (gameData.saveData[19] == "999")
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		
		// World 4 Stage
		if (worldIdentity == 4)
		{
			if (gameData.saveData[7] == "1") {graphicPath = "Graphic/HUD/world_rating1";}
			if (gameData.saveData[6] == "1") 
			{
				graphicPath = "Graphic/HUD/world_rating2";
				if (gameData.saveData[7] == "1") {graphicPath = "Graphic/HUD/world_rating3";}
			}
			if (gameData.saveData[19] == "999")
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		
		// World 5 Stage
		if (worldIdentity == 5)
		{
			if (gameData.saveData[9] == "1") {graphicPath = "Graphic/HUD/world_rating1";}
			if (gameData.saveData[8] == "1") 
			{
				graphicPath = "Graphic/HUD/world_rating2";
				if (gameData.saveData[9] == "1") {graphicPath = "Graphic/HUD/world_rating3";}
			}
			if (gameData.saveData[19] == "999")
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		
		// World 6 Stage
		if (worldIdentity == 6)
		{
			// World 6 never shows stars and always uses the zero-star graphic.
			graphicPath = "Graphic/HUD/world_rating0";
			// World 6 Stage is only shown once the matching stage of every
			// other world has been cleared.
			int	starWarrant = 0;
			// Counts the second flag of worlds 1 to 5 (indices 1, 3, 5, 7, 9). All five are
			// needed, so one missing flag hides the button.
			if (gameData.saveData[1] == "1") {starWarrant += 1;}
				
			if (gameData.saveData[3] == "1") {starWarrant += 1;}
		
			if (gameData.saveData[5] == "1") {starWarrant += 1;}
		
			if (gameData.saveData[7] == "1") {starWarrant += 1;}
		
			if (gameData.saveData[9] == "1") {starWarrant += 1;}
			
			// Not all cleared yet
			if (starWarrant < 5)
			{
				GameObject.Destroy(this.gameObject);
			}
		}
		
		// Get the texture
		ratingTexture = Resources.Load(graphicPath) as Texture2D;
	}
		
	// Start
	void Start ()
	{
		// managerGameData must already exist, because setRatingTexture reads saveData straight
		// after this line.
		gameData = managerGameData.Instance;
		
		// Determine the texture we should be using.
		setRatingTexture();
		
		buttonUnpressed = new Color(1f,1f,1f,1f);
		buttonPressed = new Color(0.5f,0.5f,0.5f,1f);
		guicolor = new Color (1,1,1,1);
		
		// Drawing scale is relative to a 960-pixel-wide layout. For example, a 1920-wide screen
		// gives resolutionScale 2, so a 100-pixel texture is drawn 200 pixels wide.
		int current_resolution_width_default = 960;
		float current_resolution_width = Screen.width * 1.0f;
		resolutionScale = current_resolution_width / current_resolution_width_default ;
		
		if (scaleTargetMobile)
		{
			scaleHorizontal = Screen.width / 960.0f;
			scaleVertical = Screen.height / 640.0f;
		}
		else
		{
			scaleHorizontal = Screen.width / 1920.0f;
			scaleVertical = Screen.height / 1080.0f;
		}
		
		buttonTexture = gameObject.GetComponent<GUITexture>();				// Get the GUITexture.
		textureGraphic = buttonTexture.texture as Texture2D;
		// Scale the button image to the size of the phone based on the screen size.
		float scale = 0;
		if (scaleMode == 0) {scale = scaleHorizontal;} else {scale = scaleVertical;}
		// r is a local copy of pixelInset and is never written back, so this block has no effect
		// on the GUITexture.
		if (scale < 1) 
		{
			Rect r = buttonTexture.pixelInset;
			r.width = ((float)buttonTexture.texture.width) * scale * scaleOverride;			// Scale the width and height of the button.
			r.height = ((float)buttonTexture.texture.height) * scale * scaleOverride;
			r.x = (r.width / 2.0f) * -1.0f;					// Position the button base to the middle bottom of the screen
			r.y = r.height * -1.0f;
		}
		
	}
	
	// GUITexture stretches the button to fit the screen. This is undesireable when we intend to make a pixel perfect resolution 
	// conscious engine. So to get a texture button, we
	// * Use OnGUI to draw the texture manually.
	
	// Update is called once per frame
	void Update ()
	{
		if (delay > 0f)
		{
			// Timers count in 30ths of a second. The default delayTime of 5 blocks repeat taps for
			// about 5/30 = 0.17 s. Small remainders snap to exactly 0, because CheckButtonTouch
			// tests for delay == 0f.
			delay -= 30.0f * Time.deltaTime;
			if (delay < 0.0125f) {delay = 0;}
		}
		
		if (animatePress == true)
		{
			if (timer_animatePress > 0f)
			{
				GetComponent<GUITexture>().color = buttonPressed;
				guicolor = buttonPressed;
				// A press value of 5 keeps the darkened colour for about 5/30 s. This only happens
				// when animatePress is set.
				timer_animatePress -= 30.0f * Time.deltaTime;
				if (timer_animatePress < 0.0125f) {timer_animatePress = 0;}
			}
			else
			{
				GetComponent<GUITexture>().color = buttonUnpressed;
				guicolor = buttonUnpressed;
			}
		}
		
	}
	
	// CheckButtonHold
	public bool CheckButtonHold()
	{
		bool returnValue = false;
		 
		if (activated == true)			// This button is active
		{
		 	// Touch Check
			// Loop through all touches looking for taps on me.
			for(int i = 0; i < Input.touchCount; i++)
			{
	    		Touch touch = Input.touches[i];
	
				// Check Taps
		   		if ( touch.phase == TouchPhase.Stationary )
				{                         
					if(guiTexture.HitTest(touch.position))
					{
						// Count our tap.
						timer_animatePress = 5.0f;
						returnValue = true;
					}
		    	}
			}
				
			// Mouse Check for desktop testing
			Vector3 mousePos = Input.mousePosition;
			Vector2 mousePos2D = new Vector2(mousePos.x, Input.mousePosition.y);
			if ((Input.GetMouseButtonDown(0))) 
			{
				if(guiTexture.HitTest(mousePos2D))
				{
					// Count our press.
					timer_animatePress = 5.0f;
					returnValue = true;
				}
		   	}
		}
		
		// Done
		return returnValue;
	}
	

	
	// CheckButtonTouch - Returns true if function was activated
	public bool CheckButtonTouch()
	{
		bool returnValue = false;
		 
		// Exact comparison works because Update snaps delay to 0 instead of letting it go slightly
		// negative.
		if (activated == true && delay == 0f)			// This button is active
		{
		 	// Touch Check
			// Loop through all touches looking for taps on me.
			for(int i = 0; i < Input.touchCount; i++)
			{
	    		Touch touch = Input.touches[i];
	
				// Check Taps
		   		if ( touch.phase == TouchPhase.Began )
				{                         
					if(guiTexture.HitTest(touch.position))
					{
						// Count our tap.
						timer_animatePress = 5.0f;
						returnValue = true;
						delay = delayTime;
					}
		    	}
			}
				
			// Mouse Check for desktop testing
			Vector3 mousePos = Input.mousePosition;
			Vector2 mousePos2D = new Vector2(mousePos.x, Input.mousePosition.y);
			if ((Input.GetMouseButtonDown(0))) 
			{
				if(guiTexture.HitTest(mousePos2D))
				{
					// Count our press.
					timer_animatePress = 5.0f;
					returnValue = true;
					delay = delayTime;
				}
		   	}
		}
		
		// Done
		return returnValue;
	}
	
	/// <summary>
	/// Converts the viewport-style transform position (0 to 1) into screen pixels, with y measured
	/// from the bottom.
	/// </summary>
	public Vector2 getRealPosition()
	{
		Vector2 returnPosition = new Vector2 (0,0);
		
		returnPosition.x = Screen.width * transform.position.x;
		returnPosition.y = Screen.height * transform.position.y;
		
		return returnPosition;
	}
	
	// Do your own GUI shiz to circumvent GUITexture rendering!
	void OnGUI ()
	{
		// Only render if the button is readily displayed.
		if (activated == true)
		{
			// Render the texture and scale it properly according to the resolution.
			GUI.color = guicolor;
			
			// OnGUI's y axis points down, so y is flipped with Screen.height minus the position.
			// The texture is centred on the transform position.
			GUI.DrawTexture(new Rect (0 + Screen.width * transform.position.x - (buttonTexture.texture.width / 2.0f) * resolutionScale * forceScaleTextureSize, 
			 Screen.height - Screen.height * transform.position.y - (buttonTexture.texture.height / 2.0f)  * resolutionScale * forceScaleTextureSize,
			 buttonTexture.texture.width * forceScaleTextureSize * resolutionScale,
			 buttonTexture.texture.height * forceScaleTextureSize * resolutionScale), textureGraphic, ScaleMode.StretchToFill, true, 10F); 
			 
			// The star graphic is centred 120 scaled pixels to the right of the button and 10
			// below it. ratingTexture must have loaded, or this line throws.
			GUI.DrawTexture(new Rect (0 + Screen.width * transform.position.x + (120.0f) * resolutionScale - ratingTexture.width / 2.0f * resolutionScale * forceScaleTextureSize, 
			 Screen.height - Screen.height * transform.position.y + 10.0f * resolutionScale -ratingTexture.height / 2.0f * resolutionScale * forceScaleTextureSize,
			 ratingTexture.width * forceScaleTextureSize * resolutionScale,
			 ratingTexture.height * forceScaleTextureSize * resolutionScale), ratingTexture, ScaleMode.StretchToFill, true, 10F); 
		}
	}
}
