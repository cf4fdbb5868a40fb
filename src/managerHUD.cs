/*
 * Draws the in-game HUD each OnGUI pass from the shared managerGameData instance. It shows the
 * swipe direction marker, a class icon and four-heart health row for each hero present, the pause
 * button, five equipped powerup slots, the pause overlay and the powerup icon being dragged. Start
 * must run first, because it fetches gameData, computes the two scale factors and copies the
 * equipped powerup icons into gameData. The private Draw helpers turn offsets given in reference
 * units into screen rects, each against a different anchor. All of them share resolutionScale
 * except the ALT variant, which uses resolutionScale_alt.
 */
using UnityEngine;

public class managerHUD : MonoBehaviour
{

	void Start ()
	{
		// Height-based scale against a 640 reference; the width-based one below uses 960. A
		// 1280x720 screen gives 1.125 and about 1.333.
		resolutionScale = Screen.height * 1.0f / 640;
		resolutionScale_alt = Screen.width * 1.0f / 960;
		gameData = managerGameData.Instance;
		// Each equipped id is used as an index into icon_powerups, so each one must be a valid
		// index. This class assigns these slot textures only here.
		gameData.texture2D_equippedPowerup1 = gameData.icon_powerups [gameData.equippedPower1];
		gameData.texture2D_equippedPowerup2 = gameData.icon_powerups [gameData.equippedPower2];
		gameData.texture2D_equippedPowerup3 = gameData.icon_powerups [gameData.equippedPower3];
		gameData.texture2D_equippedPowerup4 = gameData.icon_powerups [gameData.equippedPower4];
		gameData.texture2D_equippedPowerup5 = gameData.icon_powerups [gameData.equippedPower5];
		aspectRatio = Screen.width * 1.0f / Screen.height;
		// Screens at least 1.7 wide per unit of height (16:9 is about 1.78) get a pause overlay
		// enlarged by 1.1 and shifted 5 reference units right.
		if (aspectRatio >= 1.7f) {
			pauseDisplayMultiplier = 1.1f;
			pauseOffsetX = 5.0f;
		}
		// Both scales shrink to three quarters only when gameData reports an aspect ratio of
		// exactly 1.0.
		if (gameData.aspectRatio == 1.0f) {
			resolutionScale *= 0.75f;
			resolutionScale_alt *= 0.75f;
		}
	}
	
	void Update ()
	{
	
	}
	
	void OnGUI ()
	{
		// Nothing is drawn while cinematicLock is set. A depth of -1 draws this GUI above GUI
		// scripts with higher depth values.
		if (!gameData.cinematicLock) {
			GUI.depth = -1;
			if (gameData.enableSwipeControlDirection) {
				float xOffset = 0;
				// Values beyond ±40 shift the marker 20 units toward that side; anything between
				// keeps it 50 units left of the screen centre.
				if (gameData.forceMoveDirection > 40) {
					xOffset = 20;
				}
				if (gameData.forceMoveDirection < -40) {
					xOffset = -20;
				}
				DrawImageTopLeftAlignedAnchorTopCenterALT (new Vector2 (-50 + xOffset, 70), gameData.texture2d_wingsOfDirection, 0.8f, 0.8f);
			}

			// Heart n is full when charHealthCurrent is at least n, so health 2 shows two full and
			// two empty hearts, and values above 4 still show four. The class icon is looked up by
			// charClass.
			if (gameData.manager_hero1 != null) {
				Texture2D currectPowerupIcon = gameData.icon_usepowerup [gameData.manager_hero1.charClass];
				Texture2D h1 = gameData.texture2d_healthHeartEmpty;
				Texture2D h2 = gameData.texture2d_healthHeartEmpty;
				Texture2D h3 = gameData.texture2d_healthHeartEmpty;
				Texture2D h4 = gameData.texture2d_healthHeartEmpty;
				if (gameData.manager_hero1.charHealthCurrent >= 1) {
					h1 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero1.charHealthCurrent >= 2) {
					h2 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero1.charHealthCurrent >= 3) {
					h3 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero1.charHealthCurrent >= 4) {
					h4 = gameData.texture2d_healthHeartFull;
				}

				// The first hero is drawn at full size, with hearts 55 units apart starting at x
				// 85.
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (0f, -5f), currectPowerupIcon, 0.7f, 0.7f);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (85f, 0), h1, 1f, 1f);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (140f, 0), h2, 1f, 1f);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (195f, 0), h3, 1f, 1f);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (250f, 0), h4, 1f, 1f);
			}
			
			
			if (gameData.manager_hero2 != null) {
				Texture2D currectPowerupIcon = gameData.icon_usepowerup [gameData.manager_hero2.charClass];
				Texture2D h1 = gameData.texture2d_healthHeartEmpty;
				Texture2D h2 = gameData.texture2d_healthHeartEmpty;
				Texture2D h3 = gameData.texture2d_healthHeartEmpty;
				Texture2D h4 = gameData.texture2d_healthHeartEmpty;
				if (gameData.manager_hero2.charHealthCurrent >= 1) {
					h1 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero2.charHealthCurrent >= 2) {
					h2 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero2.charHealthCurrent >= 3) {
					h3 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero2.charHealthCurrent >= 4) {
					h4 = gameData.texture2d_healthHeartFull;
				}
				// Heroes 2 to 4 are drawn at half size, so heart spacing becomes 27.5 and the
				// hearts sit at 95, 122.5, 150 and 177.5. Their rows use y -70, -120 and -170,
				// which the helper turns into downward offsets from the top.
				float scale = 0.5f;
				
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (5f, -65f), currectPowerupIcon, (0.5f), (0.5f));
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f, -70f), h1, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (55 * scale), -70f), h2, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (110 * scale), -70f), h3, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (165 * scale), -70f), h4, scale, scale);
			}
			
			
			if (gameData.manager_hero3 != null) {
				Texture2D currectPowerupIcon = gameData.icon_usepowerup [gameData.manager_hero3.charClass];
				Texture2D h1 = gameData.texture2d_healthHeartEmpty;
				Texture2D h2 = gameData.texture2d_healthHeartEmpty;
				Texture2D h3 = gameData.texture2d_healthHeartEmpty;
				Texture2D h4 = gameData.texture2d_healthHeartEmpty;
				if (gameData.manager_hero3.charHealthCurrent >= 1) {
					h1 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero3.charHealthCurrent >= 2) {
					h2 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero3.charHealthCurrent >= 3) {
					h3 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero3.charHealthCurrent >= 4) {
					h4 = gameData.texture2d_healthHeartFull;
				}
				float scale = 0.5f;
				
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (5f, -115f), currectPowerupIcon, (0.5f), (0.5f));
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f, -120f), h1, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (55 * scale), -120f), h2, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (110 * scale), -120f), h3, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (165 * scale), -120f), h4, scale, scale);
			}
			
			
			if (gameData.manager_hero4 != null) {
				Texture2D currectPowerupIcon = gameData.icon_usepowerup [gameData.manager_hero4.charClass];
				Texture2D h1 = gameData.texture2d_healthHeartEmpty;
				Texture2D h2 = gameData.texture2d_healthHeartEmpty;
				Texture2D h3 = gameData.texture2d_healthHeartEmpty;
				Texture2D h4 = gameData.texture2d_healthHeartEmpty;
				if (gameData.manager_hero4.charHealthCurrent >= 1) {
					h1 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero4.charHealthCurrent >= 2) {
					h2 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero4.charHealthCurrent >= 3) {
					h3 = gameData.texture2d_healthHeartFull;
				}
				if (gameData.manager_hero4.charHealthCurrent >= 4) {
					h4 = gameData.texture2d_healthHeartFull;
				}
				float scale = 0.5f;
				
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (5f, -165f), currectPowerupIcon, (0.5f), (0.5f));
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f, -170f), h1, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (55 * scale), -170f), h2, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (110 * scale), -170f), h3, scale, scale);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (95f + (165 * scale), -170f), h4, scale, scale);
			}
			// GUI.color stays in effect for every later draw until it is reset below. Choosing a
			// new powerup dims the pause button and powerup slots to 0.3 alpha.
			if (gameData.selectedNewPowerup == 0) {
				iconAlpha = 1.0f;
				GUI.color = new Color (1, 1, 1, 1f);
			} else {
				iconAlpha = 0.4f;
				GUI.color = new Color (1, 1, 1, 0.3f);
			}

			// A game lock or a power-change block forces the dimmed colour even when no powerup is
			// being chosen.
			if (gameData.gameLock || gameData.preventPowerChange) {
				GUI.color = new Color (1, 1, 1, 0.3f);
			}
			DrawImageTopRightAlignedAnchorTopRight (new Vector2 (0f, 0f), gameData.texture2D_pausebutton, (1.0f), (1.0f));
			// The slots are 160 reference units apart starting at 50. Only x is scaled; the y
			// offset is added in raw pixels by this helper.
			DrawImageBottomLeftAlignedAnchorBottomLeft (new Vector2 (50f, 0), gameData.texture2D_equippedPowerup1, (1.0f), (1.0f));
			DrawImageBottomLeftAlignedAnchorBottomLeft (new Vector2 (210f, 0), gameData.texture2D_equippedPowerup2, (1.0f), (1.0f));
			DrawImageBottomLeftAlignedAnchorBottomLeft (new Vector2 (370f, 0), gameData.texture2D_equippedPowerup3, (1.0f), (1.0f));
			DrawImageBottomLeftAlignedAnchorBottomLeft (new Vector2 (530f, 0), gameData.texture2D_equippedPowerup4, (1.0f), (1.0f));
			DrawImageBottomLeftAlignedAnchorBottomLeft (new Vector2 (690f, 0), gameData.texture2D_equippedPowerup5, (1.0f), (1.0f));
			GUI.color = new Color (1, 1, 1, 1);
			if (gameData.gamePause) {
				// The overlay is centred, with its horizontal shift scaled by resolutionScale and
				// its size multiplied by the wide-screen factor from Start.
				DrawImageCenterAnchorCenter (new Vector2 (0 + (pauseOffsetX * resolutionScale), 0), gameData.texture2D_pausescreen, 1.1f * pauseDisplayMultiplier, 1.1f * pauseDisplayMultiplier);
				DrawImageTopLeftAlignedAnchorTopRight (new Vector2 (5, -10), gameData.texture2d_restart, (1.0f), (1.0f));
			}

			// selectedNewPowerup doubles as the index into icon_usepowerup. The icon is stored
			// back into gameData every frame and drawn 50 px above the touch point.
			if (gameData.selectedNewPowerup > 0) {
				gameData.texture2D_currentPowerup = gameData.icon_usepowerup [gameData.selectedNewPowerup];
				DrawImageDirectAnchorCenter (new Vector2 (gameData.touchPosition.x, gameData.touchPosition.y + 50), gameData.texture2D_currentPowerup, (1.0f), (1.0f));
			}
		}
		
		
		
	}
	
	
	
	
	/// <summary>
	/// pos is taken in raw screen pixels with a bottom-left origin and marks the image centre. An
	/// image 100 px high at pos.y 200 gets top Screen.height-250, so it spans 150 to 250 px above
	/// the bottom.
	/// </summary>
	void DrawImageDirectAnchorCenter (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;

		GUI.DrawTexture (new Rect (0f + (pos.x - scaleX / 2), Screen.height - (scaleY + (pos.y - scaleY / 2)), scaleX, scaleY), image);

	}
	
	/// <summary>
	/// The left edge is pos.x scaled units from the left, and the bottom edge sits pos.y unscaled
	/// pixels above the screen bottom.
	/// </summary>
	void DrawImageBottomLeftAlignedAnchorBottomLeft (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (0f + pos.x * resolutionScale, Screen.height - (scaleY + pos.y), scaleX, scaleY), image);
	}
	/// <summary>
	/// The top edge is placed one scaled image height plus pos.y pixels below the top of the
	/// screen.
	/// </summary>
	void DrawImageTopLeftAlignedAnchorBottomLeft (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (0f + pos.x * resolutionScale, 0f + (scaleY + pos.y), scaleX, scaleY), image);
	}
	
	void DrawImageTopRightAlignedAnchorBottomLeft (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (Screen.width - pos.x * resolutionScale, 0 - (scaleY + pos.y * resolutionScale), scaleX, scaleY), image);
	}
	
	/// <summary>
	/// The top-left corner sits pos.x scaled units in from the right edge and pos.y scaled units
	/// above the bottom edge.
	/// </summary>
	void DrawImageTopRightAlignedAnchorBottomRight (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (Screen.width - pos.x * resolutionScale, Screen.height - pos.y * resolutionScale, scaleX, scaleY), image);
	}
	
	/// <summary>
	/// The right edge is pinned to the screen's right side; a positive pos.x pushes it right, and a
	/// negative pos.y moves the image down.
	/// </summary>
	void DrawImageTopRightAlignedAnchorTopRight (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (Screen.width + pos.x * resolutionScale - scaleX, 0 - pos.y * resolutionScale, scaleX, scaleY), image);
	}
	
	/// <summary>
	/// y is negated, so the negative y offsets used for the hero rows move images down. At scale
	/// 1.125, -70 becomes 78.75 px from the top.
	/// </summary>
	void DrawImageTopLeftAlignedAnchorTopRight (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect (0f + pos.x * resolutionScale, 0 - pos.y * resolutionScale, scaleX, scaleY), image);
	}

	/// <summary>
	/// Uses the width-based scale and measures x from the screen centre. On a 960-wide screen,
	/// pos.x -50 puts the left edge at 430.
	/// </summary>
	void DrawImageTopLeftAlignedAnchorTopCenterALT (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale_alt * in_xscale;
		float scaleY = image.height * resolutionScale_alt * in_yscale;
		
		GUI.DrawTexture (new Rect ((Screen.width / 2f) + pos.x * resolutionScale_alt, 0 - pos.y * resolutionScale_alt, scaleX, scaleY), image);
	}
	/// <summary>
	/// Centres the image on the screen centre, with positive pos.x moving it right and positive
	/// pos.y moving it up.
	/// </summary>
	void DrawImageCenterAnchorCenter (Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		float scaleX = image.width * resolutionScale * in_xscale;
		float scaleY = image.height * resolutionScale * in_yscale;
		
		GUI.DrawTexture (new Rect ((Screen.width / 2f) + (pos.x - scaleX / 2), Screen.height / 2f - (scaleY + (pos.y - scaleY / 2)), scaleX, scaleY), image);
	}
	
	private float resolutionScale;
	private float resolutionScale_alt;
	private managerGameData gameData;
	private float iconAlpha = 1.0f;
	private float aspectRatio;
	
	/// <summary>
	/// The defaults apply to narrower screens; Start overrides both when the aspect ratio is at
	/// least 1.7.
	/// </summary>
	private float pauseOffsetX = 0f;
	
	private float pauseDisplayMultiplier = 1.0f;
}
