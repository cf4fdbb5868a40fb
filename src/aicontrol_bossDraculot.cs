/*
 * Runs a three-mode cycle for this boss. A sword hit in mode 0 switches to mode 1, which zeroes
 * the movement limits, swaps the texture and spawns a minion at one of two spawn points. After a
 * 220-unit timer (30 units per second) the boss enters mode 2 and jumps until four grounded counts
 * return it to mode 0. updateSelfStats rewrites defenses, targetability and limits on every
 * switch. Once HP drops below 1, Update sets save slot 1 and starts the end-of-stage sequence a
 * single time.
 */
using UnityEngine;
using System;

public class aicontrol_bossDraculot : MonoBehaviour {

	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	
	public Texture2D[] list_tex2d;
	public int aiMode;
	
	public int counterSuperJump;
	private float timerVulnerableTime;
	private float timerDelaySuperjumpCount;
	
	public managerAIEnemy manager_AI;
	
	private int record_charHopMax;
	private int record_charSpeedMax;
	
	public Renderer spriteRenderer;
	
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;
	
	/// <summary>
	/// Start does not call updateSelfStats, so until the first transition the boss keeps the stats
	/// already on its manager.
	/// </summary>
	void Start () {
		gameData = managerGameData.Instance;
		
		managerAIEnemy tempManagerAI = gameObject.GetComponent(typeof(managerAIEnemy)) as managerAIEnemy;
		record_charHopMax	= tempManagerAI.manager.charHopMax;
		record_charSpeedMax	= tempManagerAI.manager.charSpeedMax;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!gameData.gameLock){
			
			processAI();
			
			if (!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1){
				gameData.saveData[1] = "1";
				manager_endofstageboss.beginMovement = true;
			}
			
		}
	}
	
	void processAI(){		
		#region timer
		// When the mode 1 window expires the jump count is cleared, so mode 2 starts counting from
		// 0.
		if (timerVulnerableTime > 0){
			timerVulnerableTime -= (30*Time.deltaTime);
			if (timerVulnerableTime < 1){
				counterSuperJump = 0;
				timerVulnerableTime = 0;
				aiMode = 2;
				
				updateSelfStats();
			}
		}
		
		// Debounce that allows at most one count per 5 units of grounded time, about 0.17 seconds.
		if (timerDelaySuperjumpCount > 0){
			timerDelaySuperjumpCount -= (30*Time.deltaTime);
			if (timerDelaySuperjumpCount < 1){
				timerDelaySuperjumpCount = 0;
			}
		}
		#endregion
		
		#region check super jump
		if (aiMode == 2){
			// Counts grounded time, not jumps: staying on the ground also adds a count every 5
			// units. The first count is immediate and each later one waits 5, so reaching 4 takes
			// at least 15 units.
			if (manager_AI.manager_actor.controller.isGrounded && timerDelaySuperjumpCount == 0){
				counterSuperJump++;
				timerDelaySuperjumpCount = 5;
			}
			
			// counter > 3 means the fourth count. The value stays at 4 until the next mode 1
			// window ends and clears it.
			if (counterSuperJump > 3){
				aiMode = 0;
				
				updateSelfStats();
			}
		}
		#endregion
	}
	
	void OnTriggerEnter(Collider collision) {
		if (manager_AI.manager.status != 5){
			//sword vulnerable
			if (aiMode == 0 && collision.gameObject.tag == "Attack"){
				
				managerAttackZone attackManager = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if (attackManager != null){
					// Only attacks with a sword property above 0 start mode 1; this handler
					// ignores hits in modes 1 and 2.
					if (attackManager.attackPropertySword > 0){
						aiMode = 1;
						updateSelfStats();
						// 220 units at 30 per second keeps the boss in mode 1 for about 7.3
						// seconds.
						timerVulnerableTime = 220;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// list_tex2d needs at least two entries, and both spawn positions must be assigned before mode
	/// 1 is entered.
	/// </summary>
	void updateSelfStats(){
		#region aiMode 0 
		if (aiMode == 0){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[0]);
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 0;
			manager_AI.manager.defensePropertySword 		= 0;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 0;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 0;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= false;
			
			manager_AI.manager.charHopMax					= record_charHopMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax;
		}
		#endregion
		
		#region aiMode 1
		if (aiMode == 1){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[1]);
			manager_AI.manager.defensePropertyFire 			= 1;
			manager_AI.manager.defensePropertyLightning 	= 1;
			manager_AI.manager.defensePropertySword 		= 0;
			manager_AI.manager.defensePropertyExplosive 	= 2;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 1;
			manager_AI.manager.defensePropertyRock 			= 0;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= true;
			
			manager_AI.manager.charHopMax					= 0;
			manager_AI.manager.charSpeedMax					= 0;
			
			GameObject newTardiness	= Instantiate(Resources.Load("Gameplay/Enemy/Enemy_oblobMinty")) as GameObject;
			
			// Range(0,2) with int arguments returns 0 or 1, so each spawn point has an even
			// chance.
			if (UnityEngine.Random.Range(0,2) == 0){
				(newTardiness as GameObject).transform.position = spawnPosition1.transform.position;
			}else{
				(newTardiness as GameObject).transform.position = spawnPosition2.transform.position;
			}
		}
		#endregion
		
		#region aiMode 2
		if (aiMode == 2){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[0]);
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 0;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 0;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 0;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= false;
			manager_AI.manager.harmlessToTouch				= false;
			
			// During the jumping phase the hop limit becomes the manager's jump maximum and the
			// speed limit drops 1 below the baseline.
			manager_AI.manager.charHopMax					= manager_AI.manager.charJumpMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax-1;
			
		}
		#endregion
	}
}
