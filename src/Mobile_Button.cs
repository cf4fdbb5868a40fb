/*
 * A screen button that detects taps and mouse clicks on its GUITexture, darkens itself briefly
 * after each press and draws its own texture during OnGUI, scaled to the screen width. Start
 * caches the texture and the scale factors. Other code polls CheckButtonTouch or CheckButtonHold,
 * and each success loads the press timer and, for taps, the cooldown. Update counts both timers
 * back to zero and sets guicolor, which OnGUI then applies when it draws.
 */
using UnityEngine;

public class Mobile_Button : MonoBehaviour
{
	/// <summary>
	/// Cooldown loaded into delay after a registered tap. Update removes 30 units per second, so
	/// the default of 5 blocks new taps for about 1/6 s.
	/// </summary>
	public float delayTime = 5f;
	public bool activated = true;

	/// <summary>
	/// Selects the reference resolution: 960x640 when true, 1920x1080 when false.
	/// </summary>
	public bool scaleTargetMobile = true;
	public float scaleOverride = 1.0f;
	public float forceScaleTextureSize = 1.0f;

	private float delay;
	private GameObject controlledObject;
	private GUITexture buttonTexture;
	private Texture2D textureGraphic;

	private float scaleHorizontal;
	private float scaleVertical;
	/// <summary>
	/// A value of 0 picks the horizontal ratio in Start; any other value picks the vertical one.
	/// </summary>
	public int scaleMode;
	public bool animatePress;
	private float timer_animatePress;
	private Color buttonUnpressed;
	private Color buttonPressed;
	private Color guicolor;
	private float resolutionScale;


	void Start ()
	{
		buttonUnpressed = new Color (1, 1, 1, 1f);
		buttonPressed = new Color (0.5f, 0.5f, 0.5f, 1f);
		guicolor = new Color (1, 1, 1, 1f);
		// resolutionScale is width/960 whatever scaleTargetMobile says, and it is the only scale
		// OnGUI uses; a 480-wide screen gives 0.5.
		resolutionScale = scaleHorizontal = Screen.width / 960f;

		if (this.scaleTargetMobile) {
			this.scaleHorizontal = Screen.width / 960f;
			this.scaleVertical = Screen.height / 640f;
		} else {
			this.scaleHorizontal = Screen.width / 1920f;
			this.scaleVertical = Screen.height / 1080f;
		}

		buttonTexture = gameObject.GetComponent<GUITexture> ();
		textureGraphic = buttonTexture.texture as Texture2D;

		float scale = 0;
		if (scaleMode == 0)
			scale = scaleHorizontal;
		else
			scale = scaleVertical;

		if (scale < 1) {
			Rect rect = buttonTexture.pixelInset;

			rect.width = buttonTexture.texture.width * scale * this.scaleOverride;
			rect.height = buttonTexture.texture.height * scale * this.scaleOverride;
			rect.x = (rect.width / 2) * -1;
			rect.y = (rect.height) * -1;

		}
	}
	
	void Update ()
	{
		// The snap below 0.0125 also catches overshoot past zero, so delay lands on exactly 0,
		// which CheckButtonTouch needs for its equality test.
		if (delay > 0) {
			delay -= 30 * Time.deltaTime;
			if (delay < 0.0125) {
				delay = 0;
			}
		}
		if (animatePress) {

			// While the press timer is positive the button is tinted to half brightness; 5 units
			// at 30 per second lasts about 1/6 s.
			if (timer_animatePress > 0) {
				this.buttonTexture.guiTexture.color = this.buttonPressed;
				guicolor = buttonPressed;
				timer_animatePress -= 30f * Time.deltaTime;
				if (timer_animatePress < 0.0125) {
					timer_animatePress = 0;
				}
			} else {
				this.buttonTexture.guiTexture.color = this.buttonUnpressed;
				this.guicolor = this.buttonUnpressed;
			}
		}
	}

	/// <summary>
	/// Reports a drag over the button (any touch in the Moved phase) or a left click that started
	/// this frame. It ignores and never sets the cooldown, so it can fire on consecutive frames.
	/// </summary>
	public bool CheckButtonHold ()
	{
		bool r = false;
		if (activated) {

			
			// Check touch (iphone and Ipad)
			for (int i=0; i<Input.touchCount; i++) {
				
				Touch touch = Input.touches [i];
				if (touch.phase == TouchPhase.Moved && base.guiTexture.HitTest (touch.position)) {
					timer_animatePress = 5f;
					r = true;
				}
			}
			
			// Check mouse click
			Vector2 v = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			if (Input.GetMouseButtonDown (0) && base.guiTexture.HitTest (v)) {
				r = true;
				timer_animatePress = 5f;
			}
		}
		return r;
	}

	/// <summary>
	/// Only a touch that began this frame or a fresh left click counts, and only while the cooldown
	/// is exactly 0. Success reloads delay, so further taps are ignored until Update counts it back
	/// down.
	/// </summary>
	public bool CheckButtonTouch ()		// return TRUE if button is touch
	{		
		bool r = false;
		if (activated && delay == 0) {

			
			// Check touch (iphone and Ipad)
			for (int i=0; i<Input.touchCount; i++) {
				
				Touch touch = Input.touches [i];
				if (touch.phase == TouchPhase.Began && base.guiTexture.HitTest (touch.position)) {
					timer_animatePress = 5f;
					r = true;
					delay = delayTime;
				}
			}
			
			// Check mouse click
			Vector2 v = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			if (Input.GetMouseButtonDown (0) && base.guiTexture.HitTest (v)) {
				timer_animatePress = 5f;
				r = true;
				delay = delayTime;
			}
			
		}
		return r;
	}
	
	/// <summary>
	/// Treats the transform position as a fraction of the screen, so x 0.25 on a 960-wide screen
	/// gives 240; y keeps its bottom-up origin.
	/// </summary>
	public Vector2 getRealPosition ()
	{
		Vector2 v;
		v = new Vector2 (0, 0);
		v.x = Screen.width * buttonTexture.transform.position.x;
		v.y = Screen.height * buttonTexture.transform.position.y;
		return v;
	}

	
	void OnGUI ()
	{
		GUI.color = guicolor;
		// Centres the texture on the transform's screen point and flips y because GUI rects start
		// at the top. A 128 px texture on a 480-wide screen is drawn 64 px wide, with its left
		// edge 32 px left of centre.
		GUI.DrawTexture (new Rect (0f + Screen.width * buttonTexture.transform.position.x - buttonTexture.texture.width / 2f * resolutionScale * forceScaleTextureSize, Screen.height - Screen.height * buttonTexture.transform.position.y - buttonTexture.texture.height / 2f * resolutionScale * forceScaleTextureSize, buttonTexture.texture.width * forceScaleTextureSize * resolutionScale, buttonTexture.texture.height * forceScaleTextureSize * resolutionScale), textureGraphic);
		
	}
}
