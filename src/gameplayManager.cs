using UnityEngine;

/*
 	Gameplay Manager
 
 * Keeps tracks of game status through the managerGameData class 
 * Cleans up previous gameobjects and collections.
 * Checks if all players dead/fail stage and transition accordingly.
 * Unlocks the gameplay one the stage transition effect is done.
 * Locks the gameplay when the stage is complete. 
 
*/

public class gameplayManager : MonoBehaviour {
	
	private managerGameData gameData;						// Reference to the managerGameData class instance

	/// <summary>
	/// Stage-end countdown in 30ths of a second. It is set to 150 on success and 220 on failure,
	/// and the scene changes when it drops below 1.
	/// </summary>
	private float timerEndStage;							// Timer to end the stage
	private bool triggerStageEnd;							// Flag to ensure success/failure logic only runs once
	private float timerEnemyListUpdate = 15.0f;				// Timer to reset the enemy list for faster spatial culling/disabling
	public float timerFailureLock;							// Timer to hold off failure, should there be cutscenes post defeat, etc
	/// <summary>
	/// Gameplay stays locked until this falls below 1: about 100/30 = 3.3 s normally, or 60/30 = 2
	/// s under cinematicLock.
	/// </summary>
	private float timerUnlockGameplay = 100.0f;				// Timer on greenlighting gameplay (target pawn initializations from within the gameplay objects), due to reliance on components
	
	public GameObject Hero1;
	public GameObject Hero2;
	public GameObject Hero3;
	public GameObject Hero4;
	
	// Initialization
	void Start () 
	{
		gameData = managerGameData.Instance;
		// Locked here so heroes cannot act before timerUnlockGameplay releases them.
		gameData.gameLock = true;
		gameData.runningStageTime = 0.0f;
		
		// Reset stage data (Used for the server)
		resetStageData();
   		gameData.currentStageName = Application.loadedLevelName;
   		
   		// Instantiate Transition Pre-fab
   		if (gameData.cinematicLock == false)
   		{
   			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/GameMessageBegin") as GameObject);
   		}
   		else
   		{
   			timerUnlockGameplay = 60.0f;
   		}
   		
   		// Reset Our HUD Display
   		gameData.displayBestTimeMessage = false;
   		gameData.enableSwipeControlDirection = false;
   		gameData.forceQuitStage = false;
   		// Hero references are cleared first, so unassigned Hero slots stay null and
   		// checkStageStatus skips them.
   		gameData.manager_hero1 = null;
   		gameData.manager_hero2 = null;
   		gameData.manager_hero3 = null;
   		gameData.manager_hero4 = null;
   		
   		
		if (Hero1 != null) 
   		{
   			gameData.manager_hero1 = Hero1.GetComponent(typeof (managerHero)) as managerHero;
   		}
   		
   		if (Hero2 != null) 
   		{
   			gameData.manager_hero2 = Hero2.GetComponent(typeof (managerHero)) as managerHero;
   		}
   		
   		if (Hero3 != null) 
   		{
   			gameData.manager_hero3 = Hero3.GetComponent(typeof (managerHero)) as managerHero;
   		}
   		
   		if (Hero4 != null) 
   		{
   			gameData.manager_hero4 = Hero4.GetComponent(typeof (managerHero)) as managerHero;
   		}
	}
	
	// Process the stage time
	private void processStageTime()
	{
		gameData.runningStageTime += Time.deltaTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gameData.gamePause != true)
		{
			// Cutscene - Touch to speed up the failure transition!
			if (gameData.stageStatus == -1)
			{
				// A tap only skips ahead once the countdown reaches 130. That is 90 ticks into the
				// 220 failure countdown, about 3 s.
				if (timerEndStage <= 130 && Input.GetMouseButtonDown(0)) 
	   			{
	   				timerEndStage = 0.5f;
	   			}
			}
		
			// Run this script once gameplay has commenced
			if (gameData.gameLock == false)
			{
				// Tick going towards the numbers
				processStageTime();
				
				// Decrease the timer controlling postForceMoveDirection
				if (gameData.forceMoveDirection > 0f)
				{
					// forceMoveDirection decays toward 0 from either sign at 30 per second and
					// snaps to 0 inside (-1, 1).
					gameData.forceMoveDirection -= 30f * Time.deltaTime;
					if (gameData.forceMoveDirection < 1f) {gameData.forceMoveDirection = 0f;}
				}
				if (gameData.forceMoveDirection < 0f)
				{
					gameData.forceMoveDirection += 30f * Time.deltaTime;
					if (gameData.forceMoveDirection > -1f) {gameData.forceMoveDirection = 0f;}
				}
			}
			
			// Check stage failure/success status
			checkStageStatus();
			
			// Timers (Ticks towards numero)
			// Enemy List        
	   		if (timerEnemyListUpdate > 0f)
			{
				// This timer and the unlock timer use gameData.deltaTime, while the stage clock
				// uses Time.deltaTime.
				timerEnemyListUpdate -= 30.0f * gameData.deltaTime;
	   			if (timerEnemyListUpdate < 1f)
	   			{
	   				// Rescans every 42 ticks, about 1.4 s. Enemies more than 70 units across or 40
	   				// up from the camera are nulled in the array, so readers of list_enemies must
	   				// skip null entries.
	   				timerEnemyListUpdate = 42.0f;
	   				gameData.list_enemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		
		  			// Disable enemies who are significantly away from the camera
	   			
		  			// Adjust the list size
		  			for (int i = 0; i < gameData.list_enemies.Length; i++)
		        	{
		        		GameObject enemyGameObject = gameData.list_enemies[i];
		        	
						// Get distance from camera
						float enemyDistanceX = Mathf.Abs(enemyGameObject.transform.position.x - gameData.cameraManager.gameObject.transform.position.x);
						float enemyDistanceY = Mathf.Abs(enemyGameObject.transform.position.y - gameData.cameraManager.gameObject.transform.position.y);
					
						// Conditions to exclude from the list
						if  (enemyDistanceX > 70f || enemyDistanceY > 40f )
						{
							gameData.list_enemies[i] = null;
						}
		 			}
	   			}
   			}
   			
   			// Timer unlock gameplay
		   	if (timerUnlockGameplay > 0f)
			{
		  		timerUnlockGameplay -= 30.0f * gameData.deltaTime;
		    	if (timerUnlockGameplay < 1f)
		    	{
		    		timerUnlockGameplay = 0f;
		    		gameData.gameLock = false;	// Unlock the gameplay once the physics and everything has been processed to do so.
		    	}
		   	}
   			
   			// Timer transition end game
	   		if (timerEndStage > 0f)
			{
				// Gameplay will be locked from inputs to your pawns once the current stage clear or fail condition is met
		  		timerEndStage -= 30.0f * gameData.deltaTime;
		   		// The lock only applies during the first 20 ticks after success (150 down to 130).
		   		// Failure starts at 220, so it locks for 90 ticks.
		   		if (timerEndStage > 130f)
		   		{
		   			gameData.gameLock = true;
		   		}
		    	if (timerEndStage < 1f)
		    	{
		    		timerEndStage = 0f;
		    		
		    		// Success
		    		if (gameData.stageStatus == 1)
		    		{
		    			// Allocate the values
		    			string nextStage = "scene_selectStage";
		    			string bgmName = "TitleTheme";
		    			
		    			// Bump up our current stage
		    			gameData.currentStage++;
		    			
		    			// At last stage, it will be the boss, so we warrant going back to world selection screen
		    			// when the boss of the current world was beaten.
		    			if (gameData.currentStage > 10) {nextStage = "scene_selectWorld"; gameData.currentStage = 1;}
		    			
		    			// On first load, progress straight to the stage.
		    			bool newGame = false;
		    			// currentWorld == -1 marks the prelude. Clearing it starts a fresh game at
		    			// world 2, stage 1, in scene_world1_1.
		    			if (gameData.currentWorld == -1)
		    			{
		    				newGame = true;
		    				// Reset progress to zero
		    				gameData.cinematicLock = false;
							gameData.currentWorld = 2;
							gameData.currentStage = 1;
							
							nextStage = "scene_world1_1";
							
							gameData.viewedPrelude = true;
							bgmName = "GrassyWorld";
							
							// Reset the powers
							gameData.equippedPower1 = 1;
							gameData.equippedPower2 = 10;
							gameData.equippedPower3 = 3;
		    				
		    			
		    				// Set the first BG
		    				gameData.currentBGMName = bgmName;
							gameData.currentStageName = nextStage;
   							gameData.currentBestTime = 999;
		    				gameData.runningStageTime = 0.0f;
		    			}
		    			
		    			// Final World Dark Age, hack it in
						if (gameData.currentWorld == 7)
						{
							nextStage = "scene_selectWorld";
							
							if (gameData.currentStage == 2)
							{
								nextStage = "scene_world6_2";
							}
							if (gameData.currentStage == 3)
							{
								nextStage = "scene_world6_3";
							}
							if (gameData.currentStage == 4)
							{
								gameData.currentBGMName = "DireBattle";
								gameData.playNewBG(1,1,"DireBattle");
								nextStage = "scene_world6_4";
							}
							if (gameData.currentStage == 5)
							{
								nextStage = "scene_cinematic2";
							}
						}
						else
						{
			    			// Set our BG
			    			gameData.currentBGMName = bgmName;
							
							// Play the BG if its a new game
							if (newGame == false)
							{
								// A new game uses mode 1 for playNewBG, while a normal clear uses
								// mode 0.
								gameData.playNewBG(0,1,bgmName);
							}
							else
							{
								gameData.playNewBG(1,1,bgmName);
							}
						}
		    			
		    			
		    			// Update score
		    			if (gameData.currentWorld != 1 && gameData.currentWorld != 7 && gameData.displayBestTimeMessage == true)
		    			{
		    				GameObject update = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/SaveDataManager")) as GameObject;
		    			}
		    			
		    			// Head to the next stage and restart the BGM/Setup
		    			Application.LoadLevel(nextStage);	// Head to the next stage
		    		}
		    		// Failure
		    		if (gameData.stageStatus == -1)
		    		{
		    			// Failing in world 7 retries the same stage, unless it is stage 1 or the
		    			// player quit, which return to world select.
		    			if (gameData.currentWorld == 7)
		    			{
		    				// Go back to the start of the dark age, these are harsh times.
		    				// Preface the end.
		    				string nextStage = "scene_selectWorld";
		    				string bgmName = "DesperateChase";
		    				
		    				if (gameData.currentStage == 1)
		    				{
		    					bgmName = "TitleTheme";
		    				}
		    				
		    				if (gameData.currentStage == 2)
		    				{
		    					nextStage = "scene_world6_2";
		    					bgmName = "DesperateChase";
		    				}

		    				if (gameData.currentStage == 3)
		    				{
		    					bgmName = "DesperateChase";
		    					nextStage = "scene_world6_3";
		    				}
		    				
		    				if (gameData.currentStage == 4)
		    				{
		    					nextStage = "scene_world6_4";
		    					bgmName = "DireBattle";
		    				}
		    				
		    				// Sign out
		    				if (gameData.forceQuitStage == true)
		    				{
		    					nextStage = "scene_selectWorld";
		    					bgmName = "TitleTheme";
		    				}
		    				
		    				Application.LoadLevel(nextStage);
		    				
		    				// Play the BG
		    				gameData.currentBGMName = bgmName;
							gameData.playNewBG(1,1,bgmName);
		    			}
		    			else
		    			{
							// Head back to the stage selection screen.
		    				Application.LoadLevel("scene_selectStage");
		    				
		    				// Play the BG
							gameData.playNewBG(0,1,"TitleTheme");
			    		}
		    		}
		    	}
		   	}
		}
   	}
   	
   	void resetStageData ()
   	{
		// Reset checks
		gameData.stageStatus = 0; // success or failure is reset here to be checked accordingly
   		gameData.selectedNewPowerup = 0;
   	}
   	
   	void checkStageStatus()
   	{	
   		// triggerStageEnd makes each result branch run once per scene, even though stageStatus
   		// stays set.
   		if (gameData.stageStatus == 1 && !triggerStageEnd) // mission success and not yet been declared successful
   		{
   			triggerStageEnd = true;
   				
			 // Display Screen Overlay Mesh
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutSlowWhite") as GameObject);
			if (gameData.cinematicLock == false)
			{
				Instantiate(Resources.Load("EngineEveryHero/Prefab/System/GameMessageSuccess") as GameObject);
			}
			
   			timerEndStage = 150;
   			
   			// Display
   			if (gameData.currentWorld != 1 && gameData.currentWorld != 7 && gameData.currentWorld != -1 && gameData.displayBestTimeMessage == true)
   			{
   				Instantiate(Resources.Load("EngineEveryHero/Prefab/System/GameMessageBestTime") as GameObject);
   			}
   		}
   		
   		if (gameData.stageStatus == -1 && !triggerStageEnd) // Failure
   		{
   			// Kill BG 
   			gameData.playNewBG(0,0,"Failure");
   			gameData.playSoundEffect(11);
   			
   			triggerStageEnd = true;
   				
			// GFX	
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFadeOutSlowWhite") as GameObject);
			Instantiate(Resources.Load("EngineEveryHero/Prefab/System/GameMessageFailure") as GameObject);
			timerEndStage = 220;
   		}
   		
   		// Check BOTTOM bounds of screen (for heroes left alive)
   		   	// Kill the running hero.
   		if (Hero1 != null) 
   		{
   			// Falling below y = -5 kills a living hero. The health check stops sound 14 from
   			// repeating every frame.
   			if (Hero1.transform.position.y < -5f &&  gameData.manager_hero1.charHealthCurrent >0)
   			{
   				gameData.playSoundEffect(14);
   				gameData.manager_hero1.charHealthCurrent = 0;
   			}
   		}
   		if (Hero2 != null) 
   		{
   			if (Hero2.transform.position.y < -5f && gameData.manager_hero2.charHealthCurrent >0)
   			{
   				gameData.playSoundEffect(14);
   				gameData.manager_hero2.charHealthCurrent = 0;
   			}
   		}
   		
   		if (Hero3 != null) 
   		{
   			if (Hero3.transform.position.y < -5f && gameData.manager_hero3.charHealthCurrent >0)
   			{
   				gameData.playSoundEffect(14);
   				gameData.manager_hero3.charHealthCurrent = 0;
   			}
   		}
   		
   		if (Hero4 != null) 
   		{
   			if (Hero4.transform.position.y < -5f && gameData.manager_hero4.charHealthCurrent > 0)
   			{
   				gameData.playSoundEffect(14);
   				gameData.manager_hero4.charHealthCurrent = 0;
   			}
   		}
   		
   		// Reporting back to the HUD (in case there's other uses for a total number of live heroes)
   		gameData.numberOfHeroes = 0;
   		if (gameData.manager_hero1 != null)
   		{
   			if (gameData.manager_hero1.charHealthCurrent > 0) { gameData.numberOfHeroes += 1;}
   		}
   		if (gameData.manager_hero2 != null)
   		{
   			if (gameData.manager_hero2.charHealthCurrent > 0) { gameData.numberOfHeroes += 1;}
   		}
   		if (gameData.manager_hero3 != null)
   		{
   			if (gameData.manager_hero3.charHealthCurrent > 0) { gameData.numberOfHeroes += 1;}
   		}
   		if (gameData.manager_hero4 != null)
   		{
   			if (gameData.manager_hero4.charHealthCurrent > 0) { gameData.numberOfHeroes += 1;}
   		}	
   		
   		// With no live heroes, failure is declared after 50 ticks (about 1.7 s). Setting the timer
   		// to -1 stops it from re-arming.
   		if (gameData.numberOfHeroes == 0) // No hero left alive, delay for the hero death cutscene.
   		{
   			if (timerFailureLock == 0f){ timerFailureLock = 50;}
   			
   			if (timerFailureLock > 0f)
			{
		  		timerFailureLock -= 30.0f * Time.deltaTime;
		    	if (timerFailureLock < 1f)
		    	{
		    		timerFailureLock = -1f;
		    		gameData.stageStatus = -1;
		    	}
		   	}
   		}
   	}
}
