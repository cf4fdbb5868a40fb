/*
 * Keeps game-wide state in one Unity component that survives scene loads: saved progress strings,
 * equipped powers, screen scaling, shared textures and background music. Instance creates the
 * object on first access. Awake builds a 64-entry saveData list of defaults, overlays PlayerPrefs
 * values on it, and rebuilds wyvern fragment flags from its even slots. It then loads the textures
 * through load2DResources and computes screen scale. playNewBG only records a music request and
 * sets transitionStage to 1; Update calls performMusicTransition each frame, which does the swap
 * or fade. updateSaveDataBasic writes the fragment flags back into the first ten save slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#pragma warning disable 0168
#pragma warning disable 0219

/// <summary>
/// Awake overwrites several field initializers (the texture arrays, the equipped power numbers,
/// numberOfHeroes), so values given to those fields in an initializer or the inspector do not
/// survive startup.
/// </summary>
public class managerGameData : MonoBehaviour {
	/// <summary>
	/// Assigned only in the Instance getter and never in Awake, so a managerGameData placed in a
	/// scene is not what Instance returns unless Instance created it.
	/// </summary>
	private static managerGameData gamedata;

	public GameObject[] list_enemies;

	//General Game Data
	public int numberOfHeroes = 1;
	public int heroesSurviving = 1;


	public float runningStageTime;

	
	//Gameplay Data
	public int currentWorld = 1;
	public int currentStage = 1;
	public int currentMaxStage = 10;
	public int equippedPower1 = 1;
	public int equippedPower2 = 2;
	public int equippedPower3 = 3;
	public int equippedPower4 = 6;
	public int equippedPower5 = 10;
	public Vector2 touchPosition;
	public int gameplayMode = 1;
	public int selectedNewPowerup;
	/// <summary>
	/// Replaced in Awake by a six-entry array of zeros.
	/// </summary>
	public int[] list_collectedWyvernPieces;
	public bool performedTraining;
	/// <summary>
	/// Awake fills each of the seven slots with an int[11]; an int[] satisfies IList, so reads
	/// through this field return boxed ints as object.
	/// </summary>
	public IList[] records_completedWorlds = new IList[7];
	/// <summary>
	/// Awake rebuilds entries 0–4 from saveData slots 0, 2, 4, 6 and 8, and entry 5 is never loaded
	/// from saved data. updateSaveDataBasic reads entries 0–4 back and treats only the exact value
	/// 1 as set.
	/// </summary>
	public int[] list_wyvernFragments = new int[6];
	public int[] list_bossDefeats = new int[6];
	public int currentGold;
	public int totalGold;
	public int stageStatus;
	
	public bool useHandheld = true;
	public bool gameLock;
	public bool gamePause = false;
	public bool enforceHeroFlying = true;
	
	/// <summary>
	/// Screen height divided by 640, set in Awake; a screen 1280 pixels tall gives 2.0.
	/// </summary>
	public float resolutionScale;
	
	public bool displayBestTimeMessage = false;
	public float forceMoveDirection;
	public float gameFlyingTargetHeight = 150;
	public bool enableSwipeControlDirection = false;
	
	/// <summary>
	/// Copied from Time.deltaTime at the start of this Update, so a script whose Update runs
	/// earlier in the same frame reads the previous frame's value.
	/// </summary>
	public float deltaTime;
	
	public string currentStageName = string.Empty;
		//Font
	public Font gamefont1;


	public managerHero manager_hero1;
	public managerHero manager_hero2;
	public managerHero manager_hero3;
	public managerHero manager_hero4;
	
	//[HERO TEXTURES]
	public Texture2D[] spritelist_heroKnight;
	public Texture2D[] spritelist_heroOceaneer;
	public Texture2D[] spritelist_heroWizard;
	public Texture2D[] spritelist_heroNinja;
	public Texture2D[] spritelist_heroGuardian;
	public Texture2D[] spritelist_heroHawkKnight;
	public Texture2D[] spritelist_heroLancer;
	public Texture2D[] spritelist_heroBombadier;
	public Texture2D[] spritelist_heroBlacksmith;
	public Texture2D[] spritelist_heroArcher;
	public Texture2D[] spritelist_heroWyvernite;

	public Texture2D texture2D_equippedPowerup1;
	public Texture2D texture2D_equippedPowerup2;
	public Texture2D texture2D_equippedPowerup3;
	public Texture2D texture2D_equippedPowerup4;
	public Texture2D texture2D_equippedPowerup5;
	public Texture2D texture2D_currentPowerup;
	

	
	public string currentBGMName = string.Empty;

	
	public Texture2D texture2D_pausebutton;
	public Texture2D texture2D_pausescreen;
	public Texture2D texture2d_healthHeartFull;
	public Texture2D texture2d_healthHeartEmpty;
	public Texture2D texture2d_wingsOfDirection;
	public Texture2D texture2d_restart;

	/// <summary>
	/// Thirteen hero slots; load2DResources gives each a five-entry ArrayList of textures, with
	/// slots 1–12 in the same hero order as icon_powerups.
	/// </summary>
	public ArrayList[] list_texture2DHeroSprites = new ArrayList[13];
	public ArrayList[] list_texture2DHeroFemaleSprites = new ArrayList[13];
	public Texture2D[] icon_powerups = new Texture2D[13];
	public Texture2D[] icon_usepowerup = new Texture2D[13];
	public Texture2D[] list_playerAttackTextures = new Texture2D[9];
	
	
	
	public managerSoundEffectPlay soundManager;
	
	
	//Camera System
	public float aspectRatio = 1;
	public float earthquakePower;
	public GameObject currentCamera;
	public managerCamera cameraManager;
	//Audio System

	public List<string> saveData = new List<string>();
	/// <summary>
	/// Created in Awake and recreated by playNewBG if it is missing; every music call in this class
	/// goes through this source.
	/// </summary>
	public AudioSource audioPlayer;



	
	//[TRANSITION]
	public bool fadeout;
	public bool fadein;
	public float timerFadeout;
	public float timerFadein;
	/// <summary>
	/// 0 is idle, 1 is set by playNewBG to start an instant swap or a fade-out, and 2 is the
	/// fade-in of the new track; only performMusicTransition advances it.
	/// </summary>
	public int transitionStage;
	public AudioClip currentTrack;
	public AudioClip nextTrack;
	/// <summary>
	/// 0 swaps the track at once and 1 fades out then in; playNewBG clamps values above 1 down to
	/// 1.
	/// </summary>
	public int audioTransitionType;
	public float audioVolume;
	/// <summary>
	/// Applied to the AudioSource only when a transition completes, not when playNewBG is called.
	/// </summary>
	public bool loopMode;
	
	//[RECORD]
	public int currentBestTime;
	public bool forceQuitStage;
	
	public bool preventPowerChange;
	public bool viewedPrelude;
	
	//[ADDITIONAL BOOLEAN FLAGS]
	public bool cinematicLock;


	/// <summary>
	/// Appends 64 entries: ten "0" values at indices 0–9, which updateSaveDataBasic treats as five
	/// pairs, then 54 values of "999" at indices 10–63. The method appends rather than sets, and
	/// the PlayerPrefs loop in Awake reads one key per entry, so the Count built here decides how
	/// many keys get loaded.
	/// </summary>
	private void initializeSaveData() {
		saveData.Add("0");
		saveData.Add("0");
		saveData.Add("0");
		saveData.Add("0");
	
		saveData.Add("0");
		saveData.Add("0");
	
		saveData.Add("0");
		saveData.Add("0");
	
		saveData.Add("0");
		saveData.Add("0");
	
		// From index 10 on, each default is "999"; it stays in place whenever PlayerPrefs has no
		// key for that index.
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");    
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	
		saveData.Add("999");
		saveData.Add("999");
	}

	/// <summary>
	/// Rewrites indices 0–9 of saveData. Even index 2k becomes "1" when list_wyvernFragments[k]
	/// equals 1, and "0" otherwise. Odd index 2k+1 stays "1" only if it already held "1", and any
	/// other string becomes "0". Example: fragments {1,0,0,0,0} with saveData[3] = "1" gives
	/// "1","0","0","1","0","0",... for the first six slots. Indices 10 and above are untouched, and
	/// nothing is written to PlayerPrefs here.
	/// </summary>
	public void updateSaveDataBasic() {
		string star11 = "0";
		string cleared11 = "0";
		string star21 = "0";
		string cleared21 = "0";
		string star31 = "0";
		string cleared31 = "0";
		string star41 = "0";
		string cleared41 = "0";
		string star51 = "0";
		string cleared51 = "0";
		
		// Only the exact value 1 counts; 2 or -1 leaves the flag at "0".
		if (list_wyvernFragments[0] == 1) {
			star11 = "1";
		}
		if (list_wyvernFragments[1] == 1) {
			star21 = "1";
		}
		if (list_wyvernFragments[2] == 1) {
			star31 = "1";
		}
		if (list_wyvernFragments[3] == 1) {
			star41 = "1";
		}
		if (list_wyvernFragments[4] == 1) {
			star51 = "1";
		}
		
		if (saveData[1] == "1") {
			cleared11 = "1";
		}
		if (saveData[3] == "1") {
			cleared21 = "1";
		}
		if (saveData[5] == "1") {
			cleared31 = "1";
		}
		if (saveData[7] == "1") {
			cleared41 = "1";
		}
		if (saveData[9] == "1") {
			cleared51 = "1";
		}
		
		// Writes go through the static gamedata rather than this object, so Instance must already
		// have been accessed or the writes throw NullReferenceException. The reads above come from
		// this object, so the list read and the list written are the same only when this object is
		// the one Instance returns.
		gamedata.saveData[0] = star11;
		gamedata.saveData[1] = cleared11;
		
		gamedata.saveData[2] = star21;
		gamedata.saveData[3] = cleared21;
		
		gamedata.saveData[4] = star31;
		gamedata.saveData[5] = cleared31;
		
		gamedata.saveData[6] = star41;
		gamedata.saveData[7] = cleared41;
		
		gamedata.saveData[8] = star51;
		gamedata.saveData[9] = cleared51;
	}

	/// <summary>
	/// On first access, creates a GameObject named managerGameData and adds this component. Unity
	/// runs the new component's Awake inside AddComponent, so all of Awake's loading finishes
	/// before gamedata is assigned and returned. Unity's overloaded null check also treats a
	/// destroyed object as null, so a later access builds a fresh one.
	/// </summary>
	public static managerGameData Instance {
		get {
			if (gamedata == null){
				gamedata = new GameObject("managerGameData").AddComponent<managerGameData>();
			}
			return gamedata;
		}
	}
	
	/// <summary>
	/// Does nothing when soundManager is unset; effectID is passed on unchanged.
	/// </summary>
	public void playSoundEffect(int effectID){
		if(soundManager != null){
			soundManager.playSoundEffect(effectID);
		}
	}
	
	
	
	/// <summary>
	/// The order of steps matters. The arrays are allocated first because load2DResources writes
	/// into them by index. The default save list is built before the PlayerPrefs loop, which uses
	/// its Count and values. Textures are loaded before the equipped-icon fields copy from
	/// icon_powerups.
	/// </summary>
	void Awake (){
		icon_powerups = new Texture2D[13];
		icon_usepowerup = new Texture2D[13];
		list_texture2DHeroSprites = new ArrayList[13];
		list_texture2DHeroFemaleSprites = new ArrayList[13];
		list_playerAttackTextures = new Texture2D[9];

		initializeSaveData();
		// Saved entries (SaveDataManager) replace the defaults, and the stars come back as fragments.
		for (int i = 0; i < saveData.Count; i++) {
			// Each key is SaveDataManager.keyPrefix followed by the decimal index, for example
			// prefix + "12" for entry 12; a missing key keeps the default from initializeSaveData.
			saveData[i] = PlayerPrefs.GetString(SaveDataManager.keyPrefix + i, saveData[i]);
		}
		for (int k = 0; k < 5; k++) {
			// Example: saveData[4] == "1" sets list_wyvernFragments[2] to 1, and any other string
			// gives 0. Entry 5 of the six is left as it was.
			list_wyvernFragments[k] = saveData[2 * k] == "1" ? 1 : 0;
		}
		
		// Added to this object, so it is also the source that this.audio finds below.
		audioPlayer = gameObject.AddComponent("AudioSource") as AudioSource;

		touchPosition = Vector2.zero;

		load2DResources();
		
		// The icons come from icon_powerups slots 1–5 whatever the equippedPower values are. The
		// assignments after them replace the field initializers 1, 2, 3, 6, 10 with 1, 0, 0, 0, 0.
		texture2D_equippedPowerup1 = icon_powerups[1];
		texture2D_equippedPowerup2 = icon_powerups[2];
		texture2D_equippedPowerup3 = icon_powerups[3];
		texture2D_equippedPowerup4 = icon_powerups[4];
		texture2D_equippedPowerup5 = icon_powerups[5];
		equippedPower1 = 1;
		equippedPower2 = 0;
		equippedPower3 = 0;
		equippedPower4 = 0;
		equippedPower5 = 0;
		numberOfHeroes = 1;
		
		
		//Resolution Setting
		float resolutionY = Screen.height;
		float resolutionX = Screen.width;
		

		// Screen.height and Screen.width are stored as floats first, so both divisions are
		// floating point: a 960×640 landscape screen gives resolutionScale 1.0 and aspectRatio
		// 640/960 ≈ 0.667.
		resolutionScale = resolutionY/640.0f;

		aspectRatio = resolutionY/resolutionX;
		
		
		// Keeps the root GameObject, and with it this component and its audio source, alive across
		// scene loads; without these calls the stored state and the playing music would be
		// destroyed on the next scene change.
		DontDestroyOnLoad(gameObject.transform.root.gameObject);
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(this.audio);
		DontDestroyOnLoad(audioPlayer);
		// Reallocated on every Awake, so collected pieces start at zero regardless of saved data;
		// entries 0–4 are set explicitly, and entry 5 is already 0 from the allocation.
		list_collectedWyvernPieces = new int[6]; 
		list_collectedWyvernPieces[0] = 0;
		list_collectedWyvernPieces[1] = 0;
		list_collectedWyvernPieces[2] = 0;
		list_collectedWyvernPieces[3] = 0;
		list_collectedWyvernPieces[4] = 0;
		// Each world record starts as eleven zeros.
		records_completedWorlds[0] = new int[11];
		records_completedWorlds[1] = new int[11];
		records_completedWorlds[2] = new int[11];
		records_completedWorlds[3] = new int[11];
		records_completedWorlds[4] = new int[11];
		records_completedWorlds[5] = new int[11];
		records_completedWorlds[6] = new int[11];
	}

	// Use this for initialization
	void Start () {
	}
	


	
	/// <summary>
	/// Only queues the change: it stores the clip, loop flag and transition type, then sets
	/// transitionStage to 1, and performMusicTransition does the work on later Updates. looping
	/// must be exactly 1 to loop. If no clip exists at that path under a Resources folder,
	/// nextTrack is null. The fade path then stops the music and goes idle, and the instant path
	/// assigns the null clip.
	/// </summary>
	public void playNewBG(int transitionType, int looping, string audioClipName){

		

		// Unity's bool conversion is also false for a destroyed component, so a removed
		// AudioSource is replaced here before it is used below.
		if(!audioPlayer) {
			audioPlayer = gameObject.AddComponent("AudioSource") as AudioSource;
		}
		
		audioTransitionType = transitionType;
		
	
		
		// Only values above 1 are clamped; 0 selects the instant swap.
		if(audioTransitionType>1){
			audioTransitionType = 1;
		}
		
		
		
		nextTrack = Resources.Load("Audio/Music/"+audioClipName) as AudioClip;
			
		transitionStage = 1;
		
		if(looping == 1){
			loopMode =true;
		}
		else{
			loopMode = false;
		}
		
		// Starts whatever clip the player already holds when it is idle; nextTrack is assigned to
		// the player later, in performMusicTransition.
		if(!audioPlayer.isPlaying){
			audioPlayer.Play();
		}
	
	}
	
	
	
	/// <summary>
	/// Fade-out lowers the volume by 0.75 per second. From 1.0 it drops below 0.05 after about (1.0
	/// − 0.05) / 0.75 ≈ 1.27 s, and then the track is swapped. Stage 2 raises the volume by 0.75
	/// per second until it passes 0.95, taking about 0.9 / 0.75 = 1.2 s more.
	/// </summary>
	void performMusicTransition(){
		
		if(transitionStage == 1){
			if(audioTransitionType == 1){//fadeout-fadein

				audioPlayer.volume -= 0.75f*Time.deltaTime;

				if(audioPlayer.volume < 0.05f){
					audioPlayer.Stop();
					
					// With no next track, the player stays stopped at the lowered volume and the
					// state returns to idle.
					if(nextTrack != null){
						
						currentTrack = nextTrack;
						audioPlayer.clip = currentTrack;
						audioPlayer.Play();
						// The stage-2 check below runs later in this same call, so the first
						// fade-in step happens in this frame.
						transitionStage = 2;
					}
					else{
						transitionStage = 0;
					}

						
				}
			}
			
			// Replaces the clip even when nextTrack is null, and sets the loop flag and full
			// volume at once, because no stage 2 follows this path.
			if(audioTransitionType == 0){//instant transit
			
				
				audioPlayer.Stop();
					
				currentTrack = nextTrack;
				audioPlayer.clip = currentTrack;
				audioPlayer.Play();
				audioPlayer.loop = loopMode;
				audioPlayer.volume = 1.0f;
				transitionStage = 0;

			}
			
		}

		//stage 2
		if(transitionStage == 2 && audioTransitionType == 1){

			// Until this fade-in ends, the new clip keeps whatever loop setting the AudioSource
			// already had, because loopMode is applied only at the end.
			audioPlayer.volume += 0.75f*Time.deltaTime;

				
			if(audioPlayer.volume > 0.95f){
					
				audioPlayer.loop = loopMode;
				audio.loop = loopMode;
				// Snaps to exactly 1.0, because the last step can overshoot 0.95 by up to 0.75 ×
				// deltaTime.
				audioPlayer.volume = 1.0f;
				transitionStage = 0;
					
			}
			
			
		}
		

	}
	

	
	/// <summary>
	/// Time.deltaTime is 0 while Time.timeScale is 0, so music fades stall whenever time is
	/// stopped.
	/// </summary>
	void Update () {

		deltaTime = Time.deltaTime;
		performMusicTransition();
	}
	
	
	/// <summary>
	/// Loads every texture by a path relative to a Resources folder. A missing asset, or one that
	/// is not a Texture2D, becomes null and is stored without a check. This must run after Awake
	/// has allocated the arrays, since it writes into them by index.
	/// </summary>
	private void load2DResources(){
	
		
		// Nine effect slots: slots 5 and 7 load the same shuriken asset, and slots 4 and 5 come
		// from the stage sprite folder rather than the Effect folder.
		list_playerAttackTextures[0] = Resources.Load("Graphic/Effect/effect_playerlightning") as Texture2D;
		list_playerAttackTextures[1] = Resources.Load("Graphic/Effect/effect_flamethrow") as Texture2D;
		list_playerAttackTextures[2] = Resources.Load("Graphic/Effect/effect_playerarrow") as Texture2D;
		list_playerAttackTextures[3] = Resources.Load("Graphic/Effect/effect_waterball") as Texture2D;
		list_playerAttackTextures[4] = Resources.Load("Graphic/StageSprite/General/stage_crushboulder1") as Texture2D;
		list_playerAttackTextures[5] = Resources.Load("Graphic/StageSprite/General/stage_ninjashuriken") as Texture2D;
		list_playerAttackTextures[6] = Resources.Load("Graphic/Effect/effect_energyblast") as Texture2D;
		list_playerAttackTextures[7] = Resources.Load("Graphic/StageSprite/General/stage_ninjashuriken") as Texture2D;
		list_playerAttackTextures[8] = Resources.Load("Graphic/Effect/effect_timesand") as Texture2D;
		

	
	// Slot 0 holds the blank icon and slots 1–12 hold one icon per hero, knight through
	// chronomancer, matching the hero indices of the sprite lists below.
	icon_powerups[0] = Resources.Load("Graphic/HUD/Powerups/blank") as Texture2D;
	icon_powerups[1] = Resources.Load("Graphic/HUD/Powerups/powerup_knight") as Texture2D;
	icon_powerups[2] = Resources.Load("Graphic/HUD/Powerups/powerup_oceaneer") as Texture2D;
	icon_powerups[3] = Resources.Load("Graphic/HUD/Powerups/powerup_wizard") as Texture2D;
	icon_powerups[4] = Resources.Load("Graphic/HUD/Powerups/powerup_ninja") as Texture2D;
	icon_powerups[5] = Resources.Load("Graphic/HUD/Powerups/powerup_guardian") as Texture2D;
	icon_powerups[6] = Resources.Load("Graphic/HUD/Powerups/powerup_hawkknight") as Texture2D;
	icon_powerups[7] = Resources.Load("Graphic/HUD/Powerups/powerup_lancer") as Texture2D;
	icon_powerups[8] = Resources.Load("Graphic/HUD/Powerups/powerup_bombadier") as Texture2D;
	icon_powerups[9] = Resources.Load("Graphic/HUD/Powerups/powerup_blacksmith") as Texture2D;
	icon_powerups[10] = Resources.Load("Graphic/HUD/Powerups/powerup_archer") as Texture2D;
	icon_powerups[11] = Resources.Load("Graphic/HUD/Powerups/powerup_wyvernite") as Texture2D;
	icon_powerups[12] = Resources.Load("Graphic/HUD/Powerups/powerup_chronomancer") as Texture2D;
	
	// Same hero order as icon_powerups, using the grab variant of each icon.
	icon_usepowerup[0] = Resources.Load("Graphic/HUD/Powerups/blank") as Texture2D;
	icon_usepowerup[1] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_knight") as Texture2D;
	icon_usepowerup[2] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_oceaneer") as Texture2D;
	icon_usepowerup[3] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_wizard") as Texture2D;
	icon_usepowerup[4] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_ninja") as Texture2D;
	icon_usepowerup[5] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_guardian") as Texture2D;
	icon_usepowerup[6] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_hawkknight") as Texture2D;
	icon_usepowerup[7] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_lancer") as Texture2D;
	icon_usepowerup[8] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_bombadier") as Texture2D;
	icon_usepowerup[9] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_blacksmith") as Texture2D;
	icon_usepowerup[10] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_archer") as Texture2D;
	icon_usepowerup[11] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_wyvernite") as Texture2D;
	icon_usepowerup[12] = Resources.Load("Graphic/HUD/Powerups/powerupGrab_chronomancer") as Texture2D;
		
		
		
		
		
		texture2d_healthHeartFull = Resources.Load("Graphic/HUD/hud_heartFull") as Texture2D;
		texture2d_healthHeartEmpty = Resources.Load("Graphic/HUD/hud_heartEmpty") as Texture2D;
		
		texture2d_restart = Resources.Load("Graphic/HUD/Button/button_restart") as Texture2D;
		
		texture2D_pausebutton = Resources.Load("Graphic/HUD/Button/button_pause") as Texture2D;
		texture2D_pausescreen = Resources.Load("Graphic/HUD/screen_pause") as Texture2D;
		
		texture2d_wingsOfDirection = Resources.Load("Graphic/HUD/hud_wingsofdirection") as Texture2D;
		
		
		// Each hero gets an ArrayList with capacity 5 and exactly five Adds below, so indexing
		// slots 0–4 always finds an entry, possibly null.
		list_texture2DHeroSprites[0] = new ArrayList(5);
		list_texture2DHeroSprites[1] = new ArrayList(5);
		list_texture2DHeroSprites[2] = new ArrayList(5);
		list_texture2DHeroSprites[3] = new ArrayList(5);
		list_texture2DHeroSprites[4] = new ArrayList(5);
		list_texture2DHeroSprites[5] = new ArrayList(5);
		list_texture2DHeroSprites[6] = new ArrayList(5);
		list_texture2DHeroSprites[7] = new ArrayList(5);
		list_texture2DHeroSprites[8] = new ArrayList(5);
		list_texture2DHeroSprites[9] = new ArrayList(5);
		list_texture2DHeroSprites[10] = new ArrayList(5);
		list_texture2DHeroSprites[11] = new ArrayList(5);
		list_texture2DHeroSprites[12] = new ArrayList(5);
		
		ArrayList spriteTarget;
		
		// In each list, slot 0 is stand and slot 4 is descend for every hero except the wyvernite,
		// whose slots 2–4 all load fly. Slots 1–3 load attack or hero-specific poses, and the
		// stand texture fills any slot a hero has no pose for. The male peasant has no attack
		// texture, so its slot 1 is stand as well.
		spriteTarget = list_texture2DHeroSprites[0];

		//Peasant
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_peasant_descend") as Texture2D);
		
		//Knight
		spriteTarget = list_texture2DHeroSprites[1];

		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_knight_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_knight_descend") as Texture2D);

		
		
		//Oceaneer
		spriteTarget = list_texture2DHeroSprites[2];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_oceaneer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_oceaneer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_oceaneer_swim") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_oceaneer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_oceaneer_descend") as Texture2D);
		
		//Wizard
		spriteTarget = list_texture2DHeroSprites[3];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wizard_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wizard_descend") as Texture2D);
		
		//Ninja
		spriteTarget = list_texture2DHeroSprites[4];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_ninja_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_ninja_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_ninja_dash") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_ninja_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_ninja_descend") as Texture2D);
		
		//Guardian
		spriteTarget = list_texture2DHeroSprites[5];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_guardian_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_guardian_descend") as Texture2D);
		
		//Hawkknight
		spriteTarget = list_texture2DHeroSprites[6];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_hawkknight_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_hawkknight_descend") as Texture2D);
		
		//Lancer
		spriteTarget = list_texture2DHeroSprites[7];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_lancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_lancer_attack") as Texture2D);
		// The lancer is the only hero with distinct textures in both slot 2 and slot 3.
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_lancer_jump") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_lancer_ride") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_lancer_descend") as Texture2D);
		
		//Bombadier
		spriteTarget = list_texture2DHeroSprites[8];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_bombadier_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_bombadier_descend") as Texture2D);
		
		//Blacksmith
		spriteTarget = list_texture2DHeroSprites[9];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_blacksmith_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_blacksmith_descend") as Texture2D);
		
		//Archer
		spriteTarget = list_texture2DHeroSprites[10];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_archer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_archer_descend") as Texture2D);
		
		//Wyvernite
		spriteTarget = list_texture2DHeroSprites[11];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wyvernite_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wyvernite_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wyvernite_fly") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wyvernite_fly") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_wyvernite_fly") as Texture2D);
		
		//Chronomancer
		spriteTarget = list_texture2DHeroSprites[12];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_chronomancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_chronomancer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_chronomancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_chronomancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/hero_chronomancer_descend") as Texture2D);
		
		
		
		// Female lists are built index for index with the male lists, so one hero index selects
		// the same kind of slot in either array.
		list_texture2DHeroFemaleSprites[0] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[1] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[2] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[3] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[4] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[5] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[6] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[7] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[8] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[9] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[10] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[11] = new ArrayList(5);
		list_texture2DHeroFemaleSprites[12] = new ArrayList(5);
		
		// Same slot layout as the male lists, except that the female peasant loads a real attack
		// texture into slot 1.
		spriteTarget = list_texture2DHeroFemaleSprites[0];
		
		//Peasant
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_peasant_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_peasant_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_peasant_descend") as Texture2D);
		
		//Knight
		spriteTarget = list_texture2DHeroFemaleSprites[1];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_knight_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_knight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_knight_descend") as Texture2D);
		
		//Oceaneer
		spriteTarget = list_texture2DHeroFemaleSprites[2];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_oceaneer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_oceaneer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_oceaneer_swim") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_oceaneer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_oceaneer_descend") as Texture2D);
		
		//Wizard
		spriteTarget = list_texture2DHeroFemaleSprites[3];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wizard_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wizard_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wizard_descend") as Texture2D);
		
		//Ninja
		spriteTarget = list_texture2DHeroFemaleSprites[4];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_ninja_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_ninja_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_ninja_dash") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_ninja_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_ninja_descend") as Texture2D);
		
		//Guardian
		spriteTarget = list_texture2DHeroFemaleSprites[5];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_guardian_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_guardian_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_guardian_descend") as Texture2D);
		
		//Hawkknight
		spriteTarget = list_texture2DHeroFemaleSprites[6];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_hawkknight_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_hawkknight_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_hawkknight_descend") as Texture2D);
		
		//Lancer
		spriteTarget = list_texture2DHeroFemaleSprites[7];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_lancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_lancer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_lancer_jump") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_lancer_ride") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_lancer_descend") as Texture2D);
		
		//Bombadier
		spriteTarget = list_texture2DHeroFemaleSprites[8];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_bombadier_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_bombadier_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_bombadier_descend") as Texture2D);
		
		//Blacksmith
		spriteTarget = list_texture2DHeroFemaleSprites[9];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_blacksmith_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_blacksmith_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_blacksmith_descend") as Texture2D);
		
		//Archer
		spriteTarget = list_texture2DHeroFemaleSprites[10];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_archer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_archer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_archer_descend") as Texture2D);
		
		//Wyvernite
		spriteTarget = list_texture2DHeroFemaleSprites[11];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wyvernite_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wyvernite_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wyvernite_fly") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wyvernite_fly") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_wyvernite_fly") as Texture2D);
		
		//Chronomancer
		spriteTarget = list_texture2DHeroFemaleSprites[12];
		
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_chronomancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_chronomancer_attack") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_chronomancer_stand") as Texture2D);
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_chronomancer_stand") as Texture2D);
		// With this Add, all 26 lists (13 male, 13 female) hold five entries each.
		spriteTarget.Add(Resources.Load("Graphic/Actor/Hero/herof_chronomancer_descend") as Texture2D);
	}
}
