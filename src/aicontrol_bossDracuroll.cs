/*
 * Controls a rolling boulder boss that starts acting after a 260-unit delay, about 8.7 seconds at
 * 30 units per second. processAI spins the sprite in step with horizontal speed, widens the patrol
 * once the camera target passes fixed limits, and in mode 0 sets targetability by distance.
 * OnTriggerEnter drives the modes: a BoulderStopper stops the boulder in mode 0 and spawns a
 * minion (mode 1), an attack then launches it into mode 2 for 160 units, and after that it rolls
 * again in mode 0. Once HP drops below 1, Update sets save slot 7 and starts the ending a single
 * time.
 */
using UnityEngine;
using System;

public class aicontrol_bossDracuroll : MonoBehaviour {

	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	public aicontrol_moveLeftRight managerMoveLeftRight;
	
	public Texture2D[] list_tex2d;
	public int aiMode;
	
	public int counterSuperJump;
	private float timerInvulnerable;
	private float timerDelaySuperjumpCount;
	
	public managerAIEnemy manager_AI;
	
	private int record_charHopMax;
	private int record_charSpeedMax;
	
	/// <summary>
	/// While above 0, this cooldown blocks both the Player bounce and BoulderStopper stops.
	/// </summary>
	private float ignoreSpikes;
	public Renderer spriteRenderer;
	
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;
	
	/// <summary>
	/// Neither processAI nor the defeat check runs until this reaches 0.
	/// </summary>
	private float delayStartProcessing = 260;
	
	void Start () {
		gameData = managerGameData.Instance;
		
		manager_AI = gameObject.GetComponent(typeof(managerAIEnemy)) as managerAIEnemy;
		
		record_charHopMax	= manager_AI.manager.charHopMax;
		record_charSpeedMax	= manager_AI.manager.charSpeedMax;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!gameData.gameLock){
			if (delayStartProcessing > 0){
				delayStartProcessing -= (30*Time.deltaTime);
				if (delayStartProcessing < 1){
					delayStartProcessing = 0;
				}
			}
			
			if (delayStartProcessing == 0){
				processAI();
				
				if (!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1){
					
					gameData.saveData[7] = "1";
					
					manager_endofstageboss.beginMovement = true;
				}
			}
		}
	}
	
	void processAI(){
		// The rotation is speed × 10 × deltaTime degrees per frame, so a horizontal speed of 6
		// turns 60 degrees per second. The sign flips for faceDirection 1, which reverses the spin
		// with facing.
		float addingToRotation = manager_AI.manager_actor.speedHorzCurrent*10*Time.deltaTime;
		
		if (ignoreSpikes > 0){
			ignoreSpikes -= (30*Time.deltaTime);
			if (ignoreSpikes < 1){
				ignoreSpikes = 0;
			}
		}
		
		if (manager_AI.manager_actor.faceDirection == 1){
			addingToRotation *= -1;
		}
		
		gameObject.transform.Rotate(0, 0, addingToRotation);
		
		//check position of camera to set the boulder's movement range
		float cameraXPosition = 0;
		bool beyondPosition;
		if (gameData.cameraManager.targetObject){
			Vector3 cameraPosition = gameData.cameraManager.targetObject.transform.position; 
			cameraXPosition = cameraPosition.x;
		}
		
		beyondPosition = false;
		
		// The target must be left of the boulder and below -50 while facing 0, or right of it and
		// above 158 while facing 1.
		if (cameraXPosition < gameObject.transform.position.x && cameraXPosition < -50 && manager_AI.manager_actor.faceDirection == 0){
			beyondPosition = true;
		}
		if (cameraXPosition > gameObject.transform.position.x && cameraXPosition > 158 && manager_AI.manager_actor.faceDirection == 1){
			beyondPosition = true;
		}
		
		if (beyondPosition){
			managerMoveLeftRight.movementAmount = 120;
		}else{
			managerMoveLeftRight.movementAmount = 80;
		}
		
		if (aiMode == 0){
			if(gameData.cameraManager.targetObject){
				Vector3 boulderPosition = gameObject.transform.position;
				
				// The boulder can be targeted only within 15 horizontal units of the camera
				// target. This check runs every frame and overrides the false set by
				// updateSelfStats for mode 0; without a target the flag keeps its last value.
				if (Mathf.Abs(boulderPosition.x - gameData.cameraManager.targetObject.transform.position.x) < 15){
					manager_AI.manager.targettable	= true;
				}else{
					manager_AI.manager.targettable	= false;
				}
			}
		}
		
		if (aiMode == 1){
		}
		
		if (aiMode == 2){
			if (timerInvulnerable > 0){
				timerInvulnerable -= (30*Time.deltaTime);
				if (timerInvulnerable < 1){
					
					manager_AI.manager.status = 0;
					
					timerInvulnerable = 0;
					aiMode = 0;
					
					updateSelfStats();
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider collision) {
		
		// This runs before the status test, so Player contact sets vertical speed to 120 even at
		// status 5, unless ignoreSpikes is still counting down.
		if (collision.gameObject.tag == "Player" && ignoreSpikes == 0){
			manager_AI.manager_actor.speedVertCurrent	= 120;
		}
		
		if (manager_AI.manager.status != 5){
			if (aiMode == 0 && collision.gameObject.tag == "Attack"){
				manager_AI.manager_actor.speedVertCurrent	= 100;
			}
			
			if (aiMode == 1 && collision.gameObject.tag == "Attack"){
				manager_AI.manager_actor.speedVertCurrent	= 70;
				// ignoreSpikes is set to 430 but mode 2 lasts only 160 units. After returning to
				// mode 0, the boulder therefore ignores stoppers and the Player bounce for the
				// remaining 270 units, about 9 seconds.
				aiMode = 2;
				ignoreSpikes	= 430;
				timerInvulnerable = 160;
				
				updateSelfStats();
			}
			
			if (aiMode == 0 && collision.gameObject.tag == "BoulderStopper" && ignoreSpikes == 0){
				aiMode = 1;
				manager_AI.manager_actor.speedHorzCurrent = 0;
				manager_AI.manager_actor.speedVertCurrent = 0;
				
				updateSelfStats();
			}
		}
	}
	
	/// <summary>
	/// Only defenses, flags and limits change here; the sprite texture is left as it is. Both spawn
	/// positions must be assigned for mode 1.
	/// </summary>
	void updateSelfStats(){
		#region aiMode 0 
		if (aiMode == 0){
			manager_AI.manager.defensePropertyFire 			= 1;
			manager_AI.manager.defensePropertyLightning 	= 0;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 1;
			manager_AI.manager.defensePropertyTrident 		= 1;
			manager_AI.manager.defensePropertyLance 		= 1;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 4;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= false;
			manager_AI.manager.harmlessToTouch				= false;
			
			manager_AI.manager.charHopMax					= record_charHopMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax;
		}
		#endregion
		
		#region aiMode 1
		if (aiMode == 1){
			manager_AI.manager.defensePropertyFire 			= 1;
			manager_AI.manager.defensePropertyLightning 	= 2;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 1;
			manager_AI.manager.defensePropertyTrident 		= 1;
			manager_AI.manager.defensePropertyLance 		= 1;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 4;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= true;
			
			manager_AI.manager.charHopMax					= 0;
			manager_AI.manager.charSpeedMax					= 0;
			
			// Spawns one Enemy_oblob per stop, at a spawn point chosen with even odds by
			// Range(0,2).
			GameObject newTardiness	= Instantiate(Resources.Load("Gameplay/Enemy/Enemy_oblob")) as GameObject;
			
			if (UnityEngine.Random.Range(0,2) == 0){
				(newTardiness as GameObject).transform.position = spawnPosition1.transform.position;
			}else{
				(newTardiness as GameObject).transform.position = spawnPosition2.transform.position;
			}
		}
		#endregion
		
		#region aiMode 2
		if (aiMode == 2){
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 0;
			manager_AI.manager.defensePropertySword 		= 0;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 4;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= false;
			
			manager_AI.manager.charHopMax					= manager_AI.manager.charJumpMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax-3;;
			
		}
		#endregion
	}
}
