/*
 * Runs a Unity stage-select screen. For the world held in the shared managerGameData, the player
 * steps through stages 1 to 10 and sees the stage number, a stored best time, the equipped power
 * icons and hero map pieces, then starts the stage or goes back to world selection. Start sizes
 * the layout from the screen's aspect ratio and calls setStageDetails, which writes the stage's
 * equipped powers and icons into gameData and picks a music name. Update refreshes the best time
 * every frame and gates input behind two countdowns. When the close countdown set by a start or
 * cancel press runs out, Update calls loadNextStage, which picks a scene from changeMode,
 * currentWorld and currentStage. OnGUI draws everything through helpers that scale image sizes,
 * and most offsets, by resolutionScale.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// Unity calls Start once, then Update and OnGUI each frame. The stage choice, equipped powers and
/// best time are written into gameData rather than kept only in this component.
/// </summary>
public class managerStageSelect : MonoBehaviour
{
	/// <summary>
	/// Horizontal scale against a 960-pixel-wide layout, set in Start as Screen.width / 960, so a
	/// 1920-wide screen gives 2. All four draw helpers multiply image size by it, and three of them
	/// also scale the position offset by it.
	/// </summary>
	private float resolutionScale;
	/// <summary>
	/// Vertical scale against a 640-pixel-high layout, so a 1080-high screen gives 1.6875. Only the
	/// label y positions in OnGUI use it.
	/// </summary>
	private float heightScale;
	public Texture2D normalBG;
	public Texture2D wideBG;
	/// <summary>
	/// Background actually drawn. Start chooses it from wideBG or normalBG, or
	/// texture2DBackgroundSquare when gameData.aspectRatio is 1.
	/// </summary>
	private Texture2D texture2DBackground;
	public Texture2D texture2DBackgroundSquare;
	/// <summary>
	/// Countdown toward loading the next scene, with 0 meaning idle. A start or cancel press sets
	/// it to 20, and while it is above 0 Update reads no input.
	/// </summary>
	private float timerCloseScreen;
	/// <summary>
	/// Extra factor on the background size and the hero map spot. It is 0.94 for aspect ratios in
	/// [1.6, 1.7) and 1 otherwise.
	/// </summary>
	private float correctionScale;
	
	/// <summary>
	/// Counts down from 15 by 30 per unit of gameData.deltaTime in Update and stops at 0.
	/// </summary>
	private float timerStartDelay = 15f;
	/// <summary>
	/// Selects what loadNextStage does: 1 loads the stage's scene, 2 loads scene_selectWorld, and
	/// any other value loads nothing.
	/// </summary>
	private int changeMode = 1;
	/// <summary>
	/// Input lockout when the screen opens. As a public field its start value can come from the
	/// Inspector. Update subtracts 30 per second, so the default 35 drops below 1 and snaps to 0
	/// after about 1.13 s, and input is read only once it is exactly 0.
	/// </summary>
	public float timerDelayControl = 35f;
	/// <summary>
	/// Multiplier on label positions and on icon and map piece offsets. It is 0.9 on screens at
	/// least 1.7 times as wide as high, and 1 otherwise.
	/// </summary>
	private float widescreenModifier = 1;

	/// <summary>
	/// Best time for the current world and stage as the raw save string, refreshed every frame by
	/// getBestDisplayTime. "999" means no stored time and is shown as "---".
	/// </summary>
	private string displayBestTime;
	
	/// <summary>
	/// Shared game state taken from managerGameData.Instance in Start. Most methods here read and
	/// write it, so it must be available before Start runs.
	/// </summary>
	private managerGameData gameData;
	
	//The font used in the game
	public Font gameFont1;
	public Font gameFont1_s;
	public Font gameFont1_xd;
	
	//Images used
	public Texture2D tex_startButton;
	public Texture2D tex_endButton;
	/// <summary>
	/// Replaced on every OnGUI call by the first sprite of the hero set for equippedPower1, so any
	/// Inspector value only lasts until the first draw.
	/// </summary>
	public Texture2D tex_heroMapPiece;
	
	//Mobile buttons
	public Mobile_Button buttonLeft;
	/// <summary>
	/// These four buttons are polled through CheckButtonTouch in performTouchCheck on each unlocked
	/// frame. Each must be assigned, or calling it on null throws.
	/// </summary>
	public Mobile_Button buttonRight;
	public Mobile_Button buttonStart;
	public Mobile_Button buttonCancel;
	
	/// <summary>
	/// Number of hero map pieces drawn, from 1 to 4, set by setStageDetails. This field is separate
	/// from gameData.numberOfHeroes.
	/// </summary>
	private int numberOfHeroes;
	/// <summary>
	/// Music name passed to gameData.playNewBG when a stage is started. setStageDetails chooses it
	/// per world and stage.
	/// </summary>
	private string BGtoPlay = "GrassyWorld";
	
	/// <summary>
	/// Screen size captured once in Start for the aspect checks and the font choice. The draw
	/// helpers read Screen.width and Screen.height live instead.
	/// </summary>
	private float width;
	private float height;
	/// <summary>
	/// Vertical shift for the hero map pieces: 65 on wide screens and 0 otherwise. Positive values
	/// move the pieces up, because DrawImageTopCenterAnchorCenter puts the top edge at -pos.y ×
	/// resolutionScale.
	/// </summary>
	private float heroPositionMod;
	/// <summary>
	/// Added to the label row's base y of 50 layout units: -40 on wide screens, -45 on 4:3 screens,
	/// otherwise 0.
	/// </summary>
	private float heightAdjustorText;
	/// <summary>
	/// Added to the power icon row's base y of 150: -80 on wide screens, -20 for ratios in [1.6,
	/// 1.7), otherwise 0.
	/// </summary>
	private float heightAdjustor2;
	/// <summary>
	/// Shifts the power icon row 40 layout units to the right on wide screens.
	/// </summary>
	private float widescreenOffsetX;
		
	void Start() 
	{
		// Must come first, because the rest of Start and most later methods dereference gameData.
		gameData = managerGameData.Instance;
		// Keeps the device screen from dimming while this screen waits for input.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//Calculate the scale
		width = Screen.width;
		height = Screen.height;
		
		// Width over height: 1920×1080 gives about 1.78, 1280×800 gives 1.6, and 1024×768 gives
		// about 1.33.
		float assym 		= width / height;
		float assym2 		= width / height;
		
		// Screens at least 1.7 times as wide as high (16:9 is about 1.78) take the wide background
		// and 0.9 offsets. The aspect branches below all test ranges under 1.7, so none of them
		// touches a wide screen.
		if (assym >= 1.7f || assym2 >= 1.7f)
		{
			texture2DBackground = wideBG;
			widescreenModifier = 0.9f;
			heightAdjustorText = -40;
			heightAdjustor2 = -80;
			heroPositionMod = 65;
			widescreenOffsetX = 40;
		}
		else
		{
			texture2DBackground = Resources.Load("Graphic/System/bg_selectStage") as Texture2D;
			texture2DBackground = normalBG;
		}
		
		// Default correction; only the [1.6, 1.7) branch below changes it.
		correctionScale = 1f;
		
		// Example: 1920×1080 gives resolutionScale 2 and heightScale 1.6875, while 960×640 gives 1
		// and 1.
		resolutionScale 	= width / 960.0f; //480
		heightScale 		= height / 640f; //320
		
		
		// Covers screens such as 1280×800 at exactly 1.6. The icon row's y drops from 150 to 130
		// so it sits higher, and the background and map spot shrink to 94%.
		if (assym >= 1.6f && assym < 1.7f) //no TV
		{
			heightAdjustor2 = heightAdjustor2 - 20;
			heightAdjustorText = heightAdjustorText;
			correctionScale = 0.94f;
		}
		else if (assym > 1.3f && assym < 1.34f) // 4:3 -- checked
		{
			// For 4:3 screens such as 1024×768, the label row's y offset becomes 50 − 45 = 5
			// layout units, which moves the text up.
			heightAdjustorText = heightAdjustorText - 45;
			correctionScale = 1f;
		}
		else if (assym > 1.38f && assym < 1.6f) // other tablets (volcano, iPad 2)
		{
			// Example: 960×640 at 1.5 lands here and keeps the defaults. Ratios at or below 1.3,
			// or from 1.34 to 1.38, match no branch and keep the defaults too.
			correctionScale = 1f; // i don't really know every aspect ratio so just fixing it to this width/height value allows more flexibility with resizing etc.
		}
		
		// Releases assets that nothing references any more before drawing starts.
		Resources.UnloadUnusedAssets();
		
		// Icons are looked up by the power numbers already in gameData, and setStageDetails
		// overwrites them for any world and stage it has a branch for. icon_powerups needs an
		// entry at every power number used, 0 through 11 in setStageDetails, or the index throws.
		gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
		gameData.texture2D_equippedPowerup2 = gameData.icon_powerups[gameData.equippedPower2];
		gameData.texture2D_equippedPowerup3 = gameData.icon_powerups[gameData.equippedPower3];
		gameData.texture2D_equippedPowerup4 = gameData.icon_powerups[gameData.equippedPower4];
		gameData.texture2D_equippedPowerup5 = gameData.icon_powerups[gameData.equippedPower5];
		
		// Fills the equipped powers, icons, numberOfHeroes and BGtoPlay for the stage the player
		// arrives on.
		setStageDetails();
		
		// Square-mode displays swap in the square background and enlarge everything drawn by 10%.
		// This runs after the aspect checks, so it overrides the background they picked, and OnGUI
		// also doubles the background's draw scale in this mode.
		if (gameData.aspectRatio == 1)
		{
			texture2DBackground = texture2DBackgroundSquare;
			resolutionScale *= 1.1f;
		}
    }
	
	/// <summary>
	/// Finds the saved best time for currentWorld and currentStage and stores it both as the
	/// display string and, truncated to a whole number, in gameData.currentBestTime. For worlds 2
	/// to 6 the save slot is (world − 1) × 10 + (stage − 1), so world 3 stage 4 reads saveData[23].
	/// World 1, and any world or stage with no branch, keeps the "999" placeholder. Update calls
	/// this every frame, so the time follows left and right steps.
	/// </summary>
	void getBestDisplayTime()
	{
		displayBestTime = "999";
					
		// World 1 never reads a save slot, so OnGUI always shows "---" there.
		if (gameData.currentWorld == 1)
		{
			displayBestTime = "999";
		}
		
		if (gameData.currentWorld == 2)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[10];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[11];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[12];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[13];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[14];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[15];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[16];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[17];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[18];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[19];
			}
		}
		
		if (gameData.currentWorld == 3)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[20];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[21];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[22];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[23];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[24];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[25];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[26];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[27];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[28];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[29];
			}
		}
		
		if (gameData.currentWorld == 4)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[30];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[31];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[32];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[33];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[34];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[35];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[36];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[37];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[38];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[39];
			}
		}
		
		if (gameData.currentWorld == 5)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[40];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[41];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[42];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[43];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[44];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[45];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[46];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[47];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[48];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[49];
			}
		}
		
		if (gameData.currentWorld == 6)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[50];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[51];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[52];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[53];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[54];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[55];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[56];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[57];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[58];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[59];
			}
		}
		
		if (gameData.currentWorld == 7)
		{
			if (gameData.currentStage == 1)
			{
				displayBestTime = gameData.saveData[60];
			}
			if (gameData.currentStage == 2)
			{
				displayBestTime = gameData.saveData[61];
			}
			if (gameData.currentStage == 3)
			{
				displayBestTime = gameData.saveData[62];
			}
			if (gameData.currentStage == 4)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 5)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 6)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 7)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 8)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 9)
			{
				displayBestTime = gameData.saveData[63];
			}
			if (gameData.currentStage == 10)
			{
				displayBestTime = gameData.saveData[63];
			}
		}
		
		
		
		
		// float.Parse throws FormatException if the saved string is not a number, and since Update
		// calls this every frame it would throw on every frame. The int cast truncates toward
		// zero, so "42.9" becomes 42 in currentBestTime.
		float altTime = (float)float.Parse(displayBestTime);
		gameData.currentBestTime = (int)altTime;
	
	}
	
	/// <summary>
	/// Order matters here. The best time is refreshed first, then input is read only while the
	/// opening lockout and the close countdown are both 0. Once the close countdown drops below 1,
	/// it triggers loadNextStage in that same frame.
	/// </summary>
	void Update()
    {
        getBestDisplayTime();
		
		// Exact comparison with 0 works because each timer is snapped to 0 once it falls below 1,
		// rather than left slightly off zero.
		if ((timerDelayControl == 0) && (timerCloseScreen == 0))
		{
			performTouchCheck();
			checkKeyboardButton();
		}
		
		if (timerDelayControl > 0)
		{
			// Runs at 30 units per second: from 35 the value passes below 1 after 34 / 30, about
			// 1.13 seconds.
			timerDelayControl -= (30 * Time.deltaTime);
			
			if (timerDelayControl < 1)
			{
				timerDelayControl = 0;
			}
		}
		
		//Delay at beginning
		if (timerStartDelay > 0)
		{
			// This countdown and the close countdown below use gameData.deltaTime instead of
			// Time.deltaTime, so they run at whatever rate gameData supplies.
			timerStartDelay -= (30 * gameData.deltaTime);
			
			if (timerStartDelay < 1)
			{
				timerStartDelay = 0;
			}
		}

		//Close screen
		if (timerCloseScreen > 0)
		{
			// From 20, the load fires once the value has fallen by more than 19, at 30 per unit of
			// gameData.deltaTime.
			timerCloseScreen -= (30 * gameData.deltaTime);
			
			if (timerCloseScreen < 1)
			{
				// Resetting to 0 before loading means that if loadNextStage finds no scene for the
				// current world and stage, input resumes on the next frame.
				timerCloseScreen = 0;
				
				//Load next level
				loadNextStage();
			}
		}
    }
	
	/// <summary>
	/// Starts the chosen stage, guarded so a press during the close countdown does nothing. It sets
	/// changeMode to 1, spawns the white fade prefab, arms the 20-unit countdown, records BGtoPlay
	/// as gameData.currentBGMName and switches the music to it. The scene load itself happens
	/// later, in Update.
	/// </summary>
	void pressButtonStart()
	{
		//start button pressed
		if ((timerCloseScreen == 0))
		{
			changeMode = 1;

			gameData.playSoundEffect(9);	

			// Resources.Load returns null if the path is not under a Resources folder, and
			// Instantiate then throws.
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);

			
			timerCloseScreen = 20;
			changeMode = 1;
			gameData.currentBGMName = BGtoPlay;
            gameData.playNewBG(1, 1, BGtoPlay);
		}
	}
	
	/// <summary>
	/// Returns to world selection through the same countdown as start, but with changeMode 2 and
	/// without switching the music.
	/// </summary>
	void pressButtonCancel()
	{
		if ((timerCloseScreen == 0))
		{	
			changeMode = 2;
			
			gameData.playSoundEffect(10);
	
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
			
			// Because timerCloseScreen is now non-zero, Update reads no input until the scene
			// changes, so changeMode stays 2.
			timerCloseScreen = 20;
			changeMode = 2;
		}
	}
	
	/// <summary>
	/// Polls the keyboard and the four on-screen buttons; Update calls it only while input is
	/// unlocked. Several buttons can fire in one frame and are checked in the order left, right,
	/// cancel, start. So left plus start moves to the previous stage, with its new BGtoPlay, and
	/// then starts it.
	/// </summary>
	void performTouchCheck()
	{
		//ACTION BUTTON PRESS (keyboard)
		if (Input.GetButton("Jump"))
		{
			// The "Jump" input starts the stage directly and loads with whatever changeMode holds,
			// which is 1 unless cancel set it. GetButton reports a held key, but the timer guard
			// stops repeats after the first frame.
			if ((timerCloseScreen == 0))
			{
				Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutWhite") as GameObject);
				
				timerCloseScreen = 20;
				
				gameData.playNewBG(1, 1, BGtoPlay);
			}
		}
		
		//MOBILE BUTTON PRESS
		//left button pressed
		if (buttonLeft.CheckButtonTouch())
		{
			pressButtonLeft();
		}
		
		//right button press
		if (buttonRight.CheckButtonTouch())
		{
			pressButtonRight();
		}
		
		//cancel button pressed
		if (buttonCancel.CheckButtonTouch())
		{
			pressButtonCancel();
		}
		
		//start button pressed
		if (buttonStart.CheckButtonTouch())
		{
			pressButtonStart();
		}
	}
	
	/// <summary>
	/// Draws back to front, since later GUI calls paint over earlier ones: background, black labels
	/// for stage number, best time and "s", white power icons, then hero map pieces. Apart from the
	/// GUI colour, the skin font and tex_heroMapPiece, it changes no state.
	/// </summary>
	void OnGUI()
	{
		float altResScale = 1;
		float spaceAdjustor = 0;
		
		// Square-mode displays draw the background at double scale on top of correctionScale.
		if (gameData.aspectRatio == 1)
		{
			spaceAdjustor = 150;
			altResScale = 2;
		}
	   	//Draw background
		DrawImageTopCenterAnchorCenter(new Vector2(0, 0), texture2DBackground, correctionScale * altResScale, correctionScale * altResScale);
	
		
		// Black tints the three labels below. GUI.color is set back to white before the icons so
		// the textures are drawn untinted.
		GUI.color = Color.black;
		
		//NOTE: instead of hard coded values, change the text size (don't scale, resize)
		if (width <= 700)
		{
			// Uses the width captured in Start: 640 wide gets the small font, 1024 the normal one
			// and 1920 the large one.
			GUI.skin.font = gameFont1_s;
		}
		else if (width > 1700)
		{
			GUI.skin.font = gameFont1_xd;
		}
		else
		{
			GUI.skin.font = gameFont1;
		}
		
		// Labels are placed from screen centre in layout units. On 1920×1080 (resolutionScale 2,
		// heightScale 1.6875, modifier 0.9, text adjust -40), x = 960 − 290 × 2 × 0.9 = 438 and y
		// = 540 + 10 × 1.6875 × 0.9 ≈ 555.2. Screen.width/2 is integer division, and the 400×400
		// rect only bounds the text.
		GUI.Label(new Rect(Screen.width/2 - 290 * resolutionScale * widescreenModifier, Screen.height/2 + (50 + heightAdjustorText) * heightScale * widescreenModifier, 400f, 400f), gameData.currentStage.ToString());
		
		// The "999" placeholder is shown as "---" instead of a number.
		string displayMineTime = displayBestTime;
		if (displayBestTime == "999")
		{
			displayMineTime = "---";
		}
		GUI.Label(new Rect(Screen.width/2 +  85 * resolutionScale * widescreenModifier, Screen.height/2 +  (50 +  heightAdjustorText) * heightScale * widescreenModifier, 400f, 400f), displayMineTime);
		// Unit suffix on the same row, 145 layout units to the right of the time label.
		GUI.Label(new Rect(Screen.width/2 + 230 * resolutionScale * widescreenModifier, Screen.height/2 +   (50 + heightAdjustorText) * heightScale * widescreenModifier, 400f, 400f), "s");

		// The five icon slots below sit in one row, 110 layout units apart, starting at 180 (220
		// on wide screens) and drawn at 75% size. Positions are multiplied by widescreenModifier
		// here and by resolutionScale inside the helper.
		GUI.color = Color.white;
		
		//draw the equipped powerups
		DrawImageTopLeftAlignedAnchorBottomLeft(new Vector2( 180 + widescreenOffsetX,         150 + heightAdjustor2) * widescreenModifier, gameData.texture2D_equippedPowerup1,    0.75f,    0.75f);
		DrawImageTopLeftAlignedAnchorBottomLeft(new Vector2( 290 + widescreenOffsetX,         150 + heightAdjustor2) * widescreenModifier, gameData.texture2D_equippedPowerup2,    0.75f,    0.75f);
		DrawImageTopLeftAlignedAnchorBottomLeft(new Vector2( 400 + widescreenOffsetX,         150 + heightAdjustor2) * widescreenModifier, gameData.texture2D_equippedPowerup3,    0.75f,    0.75f);
		DrawImageTopLeftAlignedAnchorBottomLeft(new Vector2( 510 + widescreenOffsetX,         150 + heightAdjustor2) * widescreenModifier, gameData.texture2D_equippedPowerup4,    0.75f,    0.75f);
		DrawImageTopLeftAlignedAnchorBottomLeft(new Vector2( 620 + widescreenOffsetX,         150 + heightAdjustor2) * widescreenModifier, gameData.texture2D_equippedPowerup5,    0.75f,    0.75f);
		
		//"pieces"
		Texture2D image;
		ArrayList imageArray;
		
		// Each entry of list_texture2DHeroSprites is an ArrayList, and its first element is the
		// map piece. Because world 1 sets equippedPower1 to the stage number, stepping through
		// world 1 changes which sprite is shown.
		imageArray = gameData.list_texture2DHeroSprites[gameData.equippedPower1];
		image = imageArray[0] as Texture2D;		tex_heroMapPiece = image;
		// Stages outside 1 to 10 leave this at zero, so the pieces sit at the horizontal centre,
		// with y set by heroPositionMod alone.
		Vector2 temp = Vector2.zero;
		

		// Map spot per stage in layout units from the top centre. x climbs from -330 at stage 1 to
		// 280 at stage 10, and y from -120 to -140 places the pieces 120 to 140 units below the
		// top edge.
		if (gameData.currentStage == 1)
		{
			temp.x = -330;
			temp.y = -130;
		}
		
		if (gameData.currentStage == 2)
		{
			temp.x = -265;
			temp.y = -120;
		}
		
		if (gameData.currentStage == 3)
		{
			temp.x = -200;
			temp.y = -140;
		}
		
		if (gameData.currentStage == 4)
		{
			temp.x = -125;
			temp.y = -130;
		}
		
		if (gameData.currentStage == 5)
		{
			temp.x = -55;
			temp.y = -135;
		}
		
		if (gameData.currentStage == 6)
		{
			temp.x = 5;
			temp.y = -140;
		}
		
		if (gameData.currentStage == 7)
		{
			temp.x = 80;
			temp.y = -130;
		}
		
		if (gameData.currentStage == 8)
		{
			temp.x = 145;
			temp.y = -140;
		}
		
		if (gameData.currentStage == 9)
		{
			temp.x = 215;
			temp.y = -130;
		}
		
		if (gameData.currentStage == 10)
		{
			temp.x = 280;
			temp.y = -140;
		}
		
		// Scales only the map spot, before the per-piece offsets are added. On 1280×800, stage 1
		// becomes (-310.2, -122.2).
		temp *= correctionScale;
		
		// Extra pieces cluster around the main one. The second and third are drawn first so the
		// main piece covers them, and the fourth is drawn last and lies on top. Example: three
		// heroes at stage 1 on 960×640 put pieces at x -350, -310 and -330.
		if (numberOfHeroes >= 2)
		{
			DrawImageTopCenterAnchorCenter(new Vector2(temp.x - 20, temp.y + 10 + heroPositionMod) * widescreenModifier, tex_heroMapPiece, 0.25f, 0.25f);
		}
		if (numberOfHeroes >= 3)
		{
			DrawImageTopCenterAnchorCenter(new Vector2(temp.x + 20, temp.y + 13 + heroPositionMod) * widescreenModifier, tex_heroMapPiece, 0.25f, 0.25f);
		}
		
		DrawImageTopCenterAnchorCenter(new Vector2(temp.x +  0, temp.y +  heroPositionMod) * widescreenModifier, tex_heroMapPiece, 0.25f, 0.25f);

		if (numberOfHeroes >= 4)
		{
			DrawImageTopCenterAnchorCenter(new Vector2(temp.x - 26, temp.y -  14 + heroPositionMod) * widescreenModifier, tex_heroMapPiece, 0.25f, 0.25f);
		}
	}
	
	/// <summary>
	/// Draws the image scaled by resolutionScale and the given factors, centred on screen centre
	/// shifted by pos, with positive pos.y moving it up. Unlike the other helpers, pos is in raw
	/// pixels and not scaled. Example: a 100×100 image at factor 1, with resolutionScale 2 and pos
	/// (0,0), fills (860, 440, 200, 200) on 1920×1080, centred on (960, 540).
	/// </summary>
	void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
   	{
		float w = image.width * resolutionScale*in_xscale;
		float h = image.height * resolutionScale*in_yscale;
		GUI.DrawTexture(new Rect( ((float)Screen.width*0.5f) + (float)(pos.x - (w*0.5f) ), 
									(float)Screen.height*0.5f - (h + (float)(pos.y - (h*0.5f))), 
									w, h), image, ScaleMode.StretchToFill, true, 10.0f);
   	}
	
	/// <summary>
	/// Centres the image horizontally on screen centre plus pos.x × resolutionScale. The two h
	/// terms in the y expression cancel, so the top edge sits at -pos.y × resolutionScale. Negative
	/// pos.y therefore moves the image down, and the background at (0,0) is flush with the top edge
	/// and centred.
	/// </summary>
	void DrawImageTopCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
    {
		float w = image.width * resolutionScale*in_xscale;
		float h = image.height * resolutionScale*in_yscale;
		GUI.DrawTexture(new Rect( ((float)Screen.width*0.5f) + (float)(pos.x*resolutionScale - (w*0.5f) ), 
									0 - (h + (float)(pos.y*resolutionScale - (h))),
									w, h), image, ScaleMode.StretchToFill, true, 10.0f);
  	}
	
	
	/// <summary>
	/// Steps to the previous stage, with stage 1 wrapping to 10. It then rebuilds the stage details
	/// so the icons, music and map pieces follow.
	/// </summary>
	void pressButtonLeft()
	{
		gameData.playSoundEffect(8);
			
		gameData.currentStage--;
		if (gameData.currentStage < 1) { gameData.currentStage = 10; }
		
		setStageDetails();
	}
	
	/// <summary>
	/// Mirror of pressButtonLeft, with stage 10 wrapping to 1.
	/// </summary>
	void pressButtonRight()
	{
		gameData.playSoundEffect(8);
			
		gameData.currentStage++;
		if (gameData.currentStage > 10) { gameData.currentStage = 1; }
		
		setStageDetails();
	}
	
	
	/// <summary>
	/// GetButtonDown fires only on the frame the key goes down, so holding a key moves one stage
	/// per press. Both input names must exist in the project's input settings, or Unity throws.
	/// </summary>
	void checkKeyboardButton()
	{
		//defined keyboard buttons
		//Keyboard "Left" -- arrow key or A
		if (Input.GetButtonDown("Left"))
		{
			pressButtonLeft();
		}
		
		//Keyboard "Right" -- arrow key or D
		if (Input.GetButtonDown("Right"))
		{
			pressButtonRight();
		}
	}
	
	/// <summary>
	/// Horizontal placement matches DrawImageTopCenterAnchorCenter: the image is centred on screen
	/// centre plus pos.x × resolutionScale.
	/// </summary>
	void DrawImageBottomCenterAnchorBottomCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
   	{
		float w = image.width * resolutionScale * in_xscale;
		float h = image.height * resolutionScale * in_yscale; 
		GUI.DrawTexture(new Rect( ((float)Screen.width*0.5f) + (pos.x*resolutionScale - (w*0.5f) ), Screen.height - ((h + (pos.y*resolutionScale)) * resolutionScale), w, h), image, ScaleMode.StretchToFill, true, 10.0f);
   	}
	
	//anchor bottom-left
	void DrawImageTopLeftAlignedAnchorBottomLeft(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
	{
		// The left edge goes at pos.x × resolutionScale, and the top edge one scaled image height
		// below pos.y × resolutionScale. Example: a 100-pixel icon at 0.75 with resolutionScale 1
		// and pos (180, 150) lands at (180, 225).
		float w = image.width * resolutionScale*in_xscale;
		float h = image.height * resolutionScale*in_yscale;
		GUI.DrawTexture(new Rect((0 + pos.x*resolutionScale), (0 + (h + pos.y*resolutionScale)), w, h), image, ScaleMode.StretchToFill, true, 10.0f);
	}
	
	/// <summary>
	/// Writes the loadout for currentWorld and currentStage: five equipped power slots and their
	/// icons into gameData, plus the music name and map piece count here. It first resets
	/// numberOfHeroes to 1 and two gameData fields. A stage with no branch therefore ends with one
	/// piece, and keeps the powers and music from the previous call. Called from Start and after
	/// every left or right step.
	/// </summary>
	void setStageDetails()
	{
		gameData.gameFlyingTargetHeight = 160;
		gameData.earthquakePower = 0;
		numberOfHeroes = 1;
		
		// World -1, which loadNextStage sets before the prelude scene, only changes the music; the
		// equipped powers keep their values.
		if (gameData.currentWorld == -1)
		{
			BGtoPlay = "CaveWorld";
		}
		
		//world 1
		if (gameData.currentWorld == 1)
		{
			// Each world 1 stage equips a single power whose number equals the stage, sets the
			// other four slots to 0 and sets performedTraining.
			if (gameData.currentStage == 1)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 6;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 7;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 8;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 9;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.performedTraining = true;
				gameData.equippedPower1 = 10;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				BGtoPlay = "GrassyWorld";
			}
		}
		
		//world 2
		if (gameData.currentWorld == 2)
		{
			// From world 2 to 6 the first slot holds world − 1 on every stage; the other slots,
			// piece count and music vary per stage. In each of these worlds stage 9 uses
			// "CastleWorld" and stage 10 "BossTheme".
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				numberOfHeroes = 1;
				
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				numberOfHeroes = 1;
				
				BGtoPlay = "GrassyWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 7;
				gameData.equippedPower3 = 5;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 6;
				numberOfHeroes = 1;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 4;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 10;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 6;
				numberOfHeroes = 1;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 5;
				gameData.equippedPower4 = 8;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 3;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 4;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 4;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 6;
				numberOfHeroes = 2;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 4;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 4;
				
				BGtoPlay = "CastleWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 4;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 8;
				numberOfHeroes = 4;
				BGtoPlay = "BossTheme";
			}
		}
		
		//world 3
		if (gameData.currentWorld == 3)
		{
			// Worlds 3 to 6 share a music order: stages 1 and 2 ForestWorld, 3 and 4 DesertWorld,
			// 5 and 6 SnowWorld, 7 and 8 CaveWorld.
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 5;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 3;
				numberOfHeroes = 2;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 5;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 2;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 8;
				gameData.equippedPower3 = 6;
				gameData.equippedPower4 = 4;
				gameData.equippedPower5 = 10;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 5;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 6;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 7;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 4;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 2;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 5;
				gameData.equippedPower4 = 4;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 2;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 7;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 8;
				numberOfHeroes = 1;

				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 9;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 10;
				numberOfHeroes = 2;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 9;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 4;
				
				BGtoPlay = "CastleWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.equippedPower1 = 2;
				gameData.equippedPower2 = 4;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 5;
				numberOfHeroes = 4;
				BGtoPlay = "BossTheme";
			}
		}
		
		//world 4
		if (gameData.currentWorld == 4)
		{
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 8;
				numberOfHeroes = 2;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 5;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 1;
				numberOfHeroes = 2;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 8;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 4;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 1;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 6;
				gameData.equippedPower4 = 5;
				gameData.equippedPower5 = 1;
				numberOfHeroes = 3;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 3;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 1;
				gameData.equippedPower3 = 4;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 8;
				numberOfHeroes = 2;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 9;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 8;
				numberOfHeroes = 4;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 5;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 4;
				numberOfHeroes = 3;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 9;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 5;
				numberOfHeroes = 4;
				
				BGtoPlay = "CastleWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.equippedPower1 = 3;
				gameData.equippedPower2 = 4;
				gameData.equippedPower3 = 6;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 4;
				BGtoPlay = "BossTheme";
			}
		}
		
		//world 5
		if (gameData.currentWorld == 5)
		{
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 1;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 2;
				numberOfHeroes = 1;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 9;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 6;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 2;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 1;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 6;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 2;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 8;
				gameData.equippedPower5 = 1;
				numberOfHeroes = 2;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 10;
				numberOfHeroes = 2;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 6;
				numberOfHeroes = 3;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 4;
				
				BGtoPlay = "CastleWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.equippedPower1 = 4;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 1;
				numberOfHeroes = 4;
				BGtoPlay = "BossTheme";
			}
		}
		
		//world 6
		if (gameData.currentWorld == 6)
		{
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 3;
				gameData.equippedPower3 = 1;
				gameData.equippedPower4 = 8;
				gameData.equippedPower5 = 2;
				numberOfHeroes = 3;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 4;
				gameData.equippedPower3 = 9;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 2;
				numberOfHeroes = 2;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 10;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 3;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 8;
				gameData.equippedPower3 = 9;
				gameData.equippedPower4 = 1;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 4;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 1;
				gameData.equippedPower3 = 8;
				gameData.equippedPower4 = 3;
				gameData.equippedPower5 = 4;
				numberOfHeroes = 3;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 6)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 3;
				
				BGtoPlay = "SnowWorld";
			}
			
			if (gameData.currentStage == 7)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 9;
				gameData.equippedPower3 = 3;
				gameData.equippedPower4 = 8;
				gameData.equippedPower5 = 6;
				numberOfHeroes = 2;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 8)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 1;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 7;
				gameData.equippedPower5 = 2;
				numberOfHeroes = 2;
				
				BGtoPlay = "CaveWorld";
			}
			
			if (gameData.currentStage == 9)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 1;
				gameData.equippedPower3 = 7;
				gameData.equippedPower4 = 6;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 4;
				
				BGtoPlay = "CastleWorld";
			}
			
			if (gameData.currentStage == 10)
			{
				gameData.equippedPower1 = 5;
				gameData.equippedPower2 = 2;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 9;
				gameData.equippedPower5 = 3;
				numberOfHeroes = 4;
				BGtoPlay = "BossTheme";
			}
		}
		
		//world 7
		if (gameData.currentWorld == 7)
		{
			// World 7 has branches for stages 1 to 5 only, and stages 2 to 4 equip power 11 alone.
			// Stages 6 to 10 keep the previous call's powers and music, with one map piece.
			if (gameData.currentStage == 1)
			{
				gameData.equippedPower1 = 1;
				gameData.equippedPower2 = 9;
				gameData.equippedPower3 = 10;
				gameData.equippedPower4 = 6;
				gameData.equippedPower5 = 7;
				numberOfHeroes = 4;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 2)
			{
				gameData.equippedPower1 = 11;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				numberOfHeroes = 1;
				BGtoPlay = "ForestWorld";
			}
			
			if (gameData.currentStage == 3)
			{
				gameData.equippedPower1 = 11;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				numberOfHeroes = 2;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 4)
			{
				gameData.equippedPower1 = 11;
				gameData.equippedPower2 = 0;
				gameData.equippedPower3 = 0;
				gameData.equippedPower4 = 0;
				gameData.equippedPower5 = 0;
				numberOfHeroes = 4;
				
				BGtoPlay = "DesertWorld";
			}
			
			if (gameData.currentStage == 5)
			{
				gameData.equippedPower1 = 8;
				gameData.equippedPower2 = 6;
				gameData.equippedPower3 = 5;
				gameData.equippedPower4 = 10;
				gameData.equippedPower5 = 9;
				numberOfHeroes = 3;
				BGtoPlay = "SnowWorld";
			}
		}
		
		//load powerup textures
		gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
		// These lookups run after the branches, so the icons match the powers just set, or the
		// unchanged powers for a stage with no branch.
		gameData.texture2D_equippedPowerup2 = gameData.icon_powerups[gameData.equippedPower2];
		gameData.texture2D_equippedPowerup3 = gameData.icon_powerups[gameData.equippedPower3];
		gameData.texture2D_equippedPowerup4 = gameData.icon_powerups[gameData.equippedPower4];
		gameData.texture2D_equippedPowerup5 = gameData.icon_powerups[gameData.equippedPower5];
		
	}
	
	/// <summary>
	/// Called once from Update when the close countdown ends. With changeMode 1 it loads the scene
	/// for currentWorld and currentStage, and with 2 it loads world selection. If no branch
	/// matches, nothing loads and the screen takes input again.
	/// </summary>
	void loadNextStage()
	{
		//play game
		if (changeMode == 1)
		{
			// Set to 1 before any stage scene. The map piece count from setStageDetails is not
			// passed on here.
			gameData.numberOfHeroes = 1;
			
			//world 1
			if (gameData.currentWorld == 1)
			{
				// Each world 1 stage loads its own tutorial scene.
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_tutorial_knight");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_tutorial_oceaneer");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_tutorial_wizard");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_tutorial_ninja");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_tutorial_guardian");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_tutorial_hawkknight");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_tutorial_lancer");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_tutorial_bombadier");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_tutorial_blacksmith");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_tutorial_archer");
				}
			}
			
			//world 2
			if (gameData.currentWorld == 2)
			{
				// Scene names run one world number lower than currentWorld: world 2 stage s loads
				// scene_world1_s, up to world 6 loading scene_world5_s.
				if (gameData.currentStage == 1)
				{
					// Until gameData.viewedPrelude is set, stage 1 loads scene_world0_1 instead.
					// Before that load, currentWorld becomes -1 and cinematicLock is set.
					if (gameData.viewedPrelude)
					{
						Application.LoadLevel("scene_world1_1");
					}
					else
					{
						gameData.currentWorld = -1;
						gameData.cinematicLock = true;
						Application.LoadLevel("scene_world0_1");
					}
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world1_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world1_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world1_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world1_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world1_6");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world1_7");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world1_8");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world1_9");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world1_10");
				}
			}
			
			//world 3
			if (gameData.currentWorld == 3)
			{
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_world2_1");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world2_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world2_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world2_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world2_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world2_6");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world2_7");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world2_8");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world2_9");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world2_10");
				}
			}
			
			//world 4
			if (gameData.currentWorld == 4)
			{
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_world3_1");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world3_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world3_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world3_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world3_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world3_6");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world3_7");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world3_8");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world3_9");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world3_10");
				}
			}
			
			//world 5
			if (gameData.currentWorld == 5)
			{
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_world4_1");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world4_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world4_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world4_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world4_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world4_6");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world4_7");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world4_8");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world4_9");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world4_10");
				}
			}
			
			//world 6
			if (gameData.currentWorld == 6)
			{
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_world5_1");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world5_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world5_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world5_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world5_6");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world5_7");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world5_8");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world5_9");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world5_10");
				}
			}
			
			//world 7
			if (gameData.currentWorld == 7)
			{
				// World 7 loads scenes from the scene_world5_ set.
				if (gameData.currentStage == 1)
				{
					Application.LoadLevel("scene_world5_1");
				}
				
				if (gameData.currentStage == 2)
				{
					Application.LoadLevel("scene_world5_2");
				}
				
				if (gameData.currentStage == 3)
				{
					Application.LoadLevel("scene_world5_3");
				}
				
				if (gameData.currentStage == 4)
				{
					Application.LoadLevel("scene_world5_4");
				}
				
				if (gameData.currentStage == 5)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 6)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 7)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 8)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 9)
				{
					Application.LoadLevel("scene_world5_5");
				}
				
				if (gameData.currentStage == 10)
				{
					Application.LoadLevel("scene_world5_5");
				}
			}
		}
		
		//Select different world
		if (changeMode == 2)
		{
			// Cancel path, back to the world selection scene.
			Application.LoadLevel("scene_selectWorld");
		}
	}
}
