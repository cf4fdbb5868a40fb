/*
 * Runs a shooting boss. In mode 0, when the shared enemy manager reports status 3, processAI
 * switches to mode 1 and fires four icy rocks aimed by the actor's facing: the first 60 units
 * after the switch, then one every 40, with timers draining at 30 units per second. When the rocks
 * run out it returns to mode 0. A sword hit in mode 0 also enters mode 1 through OnTriggerEnter.
 * Once HP drops below 1, Update disables each assigned hazard shooter, sets save slot 3 and starts
 * the end-of-stage sequence a single time.
 */
using UnityEngine;

public class aicontrol_bossDraquala : MonoBehaviour {

	/// <summary>
	/// Optional; each one is disabled on defeat only if it is assigned.
	/// </summary>
	public managerHazardShooter shooter1;
	public managerHazardShooter shooter2;
	public managerHazardShooter shooter3;
	public managerHazardShooter shooter4;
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
	private float timerShootRock = 30;
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;
	
	/// <summary>
	/// Starts at 8, but the status-3 path reloads it to 4, so only a sword hit before that path
	/// runs uses the 8.
	/// </summary>
	private int rockAmmo = 8;
	
	void Start () {
		gameData = managerGameData.Instance;
		
		manager_AI = gameObject.GetComponent(typeof(managerAIEnemy)) as managerAIEnemy;
		
		record_charHopMax	= manager_AI.manager.charHopMax;
		record_charSpeedMax	= manager_AI.manager.charSpeedMax;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!gameData.gameLock){
			
			processAI();
			
			if (!manager_endofstageboss.beginMovement && manager_AI != null){
				if (manager_AI.manager.enemyHP < 1){
					
	
					// A Unity object tests false when unassigned or destroyed, so missing shooters
					// are skipped.
					if (shooter1){
						shooter1.enabled = false;
					}
					if (shooter2){
						shooter2.enabled = false;
					}
					if (shooter3){
						shooter3.enabled = false;
					}
					if (shooter4){
						shooter4.enabled = false;
					}
					
					gameData.saveData[3] = "1";
					
					manager_endofstageboss.beginMovement = true;
				}
			}
			
		}
	}
	
	void processAI(){
		#region aiMode 0
		// This path does not call updateSelfStats, so the zero mode 1 limits are applied only on
		// the sword-hit path.
		if (aiMode == 0 && manager_AI && manager_AI.manager.status == 3){
			aiMode = 1;
			timerShootRock = 60;
			rockAmmo = 4;
		}
		#endregion
		
		#region aiMode 1 - shooting
		if (aiMode == 1 && timerShootRock > 0){
			timerShootRock -= (30*Time.deltaTime);

			// Four rocks take 60 + 3 × 40 = 180 units, about 6 seconds, for the whole volley.
			if (timerShootRock < 1){
				timerShootRock = 40;
				rockAmmo--;
				// Offset and speed point along +x by default and are negated for faceDirection 0.
				// Translate moves the rock along its own local x.
				Vector3 addPosition = new Vector3(10,0,0);
				Vector3 addDirection= new Vector3(20,0,0);
				GameObject newTardiness	= Instantiate(Resources.Load("Gameplay/Props/hazard_smallrockIcy")) as GameObject;
				(newTardiness as GameObject).transform.position = gameObject.transform.position;
				
				managerHazard storedScriptHazard = newTardiness.GetComponent(typeof(managerHazard)) as managerHazard;
				
				gameData.playSoundEffect(2);
				
				// A facing other than 0 or 1 leaves storedScriptHazard.movement at the prefab's
				// value and the offset at +10.
				if (manager_AI.manager_actor.faceDirection == 0){
					addPosition.x 		*= -1;
					storedScriptHazard.movement = new Vector3(addDirection.x * -1,0,0);
					
				}
				if (manager_AI.manager_actor.faceDirection == 1){
					storedScriptHazard.movement = new Vector3(addDirection.x,0,0);
				}
				newTardiness.transform.Translate(new Vector3(addPosition.x, addPosition.y, addPosition.z));
				
				// When the rocks run out the boss returns to mode 0 with its mode 0 stats.
				if (rockAmmo < 1){
					aiMode = 0;
					updateSelfStats();
				}
			}
		}
		#endregion
		
	}
	
	void OnTriggerEnter(Collider collision) {
		if (manager_AI != null){
			if (manager_AI.manager.status != 5){
				//sword vulnerable
				if (aiMode == 0 && collision.gameObject.tag == "Attack"){
				
					managerAttackZone attackManager = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
					if (attackManager != null){
						// A sword hit does not reload timerShootRock or rockAmmo. After a finished
						// volley they hold 40 and 0, so the next rock comes 40 units later, drops
						// ammo to -1 and ends mode 1 after that single shot.
						if (attackManager.attackPropertySword > 0){
							aiMode = 1;
							updateSelfStats();
							timerVulnerableTime = 220;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Mode 1 keeps the previous texture, while modes 0 and 2 set list_tex2d[0].
	/// </summary>
	void updateSelfStats(){
		#region aiMode 0 
		if (aiMode == 0){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[0]);
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 2;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 0;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= true;
			
			manager_AI.manager.charHopMax					= record_charHopMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax;
		}
		#endregion
		
		#region aiMode 1
		if (aiMode == 1){
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 2;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 0;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 0;
			manager_AI.manager.defensePropertyBite 			= 0;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 0;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= true;
			
			// The shooting mode sets hop and speed limits to zero; mode 0 restores the baselines
			// captured in Start.
			manager_AI.manager.charHopMax					= 0;
			manager_AI.manager.charSpeedMax					= 0;
			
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
			
			manager_AI.manager.charHopMax					= manager_AI.manager.charJumpMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax-1;
			
		}
		#endregion
	}
}
