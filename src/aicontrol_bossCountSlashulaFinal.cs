/*
 * Runs a four-mode cycle for this boss. processAI advances the modes on timers that drain 30 units
 * per second, and each switch calls updateSelfStats to apply that mode's defenses, texture,
 * movement limits and wavy-flight settings. An explosive hit while idle in mode 0 starts the
 * cycle: mode 1 hovers lower, mode 2 rises and fires dark energy balls until its ammo runs out,
 * mode 3 drops while the axe spins, and then mode 0 resumes. Update also watches the shared enemy
 * manager's HP; once it falls below 1, it stores the best time and starts the end-of-stage
 * sequence a single time.
 */
using UnityEngine;

public class aicontrol_bossCountSlashulaFinal : MonoBehaviour {
	/// <summary>
	/// Rotated only while aiMode is 3, around Z at 200 degrees per second.
	/// </summary>
	public Transform doubleAxe;
	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	
	public aicontrol_wavyflight controllerWavyFlight;
	public managerCountSlashulaSlasher manager_slasher;
	
	public Texture2D[] list_tex2d;
	public int aiMode;
	
	public int counterSuperJump;
	private float timerVulnerableTime;
	private float timerDelaySuperjumpCount;
	
	public managerAIEnemy manager_AI;
	public managerEnemy manager_enemy;
	
	/// <summary>
	/// Shared phase timer in units drained at 30 per second, so 200 is about 6.7 seconds. Once it
	/// drops below 1 it is clamped to exactly 0, and the == 0 checks in processAI depend on that
	/// clamp.
	/// </summary>
	private float timerSwitchAIMode 	= 200;
	
	/// <summary>
	/// Baseline hop and speed limits captured in Start, so that modes 0 and 2 can restore them
	/// after other modes have changed them.
	/// </summary>
	private int record_charHopMax;
	private int record_charSpeedMax;
	
	private float startingY;
	
	public Renderer spriteRenderer;
	
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;
	
	private float timerShootAttack = 40;
	private int countedHits			= 0;
	private int attackAmmo = 4;
	/// <summary>
	/// Ensures the slasher discard starts only on the first explosive hit; later cycles leave
	/// manager_slasher alone.
	/// </summary>
	public bool lostSlasherAxe = false;
	
	private bool returnToOriginalHeight = true;
	/// <summary>
	/// Mode 0 writes this height back into controllerWavyFlight.startingY. That cancels the -20,
	/// +40 and -30 offsets added by modes 1 to 3, which would otherwise leave the path 10 lower
	/// after every cycle.
	/// </summary>
	private float resetY;
	
	void Start () {
		gameData = managerGameData.Instance;
		
		manager_AI = gameObject.GetComponent(typeof(managerAIEnemy)) as managerAIEnemy;
		manager_enemy = gameObject.GetComponent(typeof(managerEnemy)) as managerEnemy;
		
		record_charHopMax	= manager_enemy.charHopMax;
		record_charSpeedMax	= manager_enemy.charSpeedMax;
		
		startingY = gameObject.transform.position.y;
		
		// The spawn height becomes the wavy-flight baseline that is restored each time mode 0
		// begins.
		resetY = startingY;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Status 5 halts both the AI and the defeat check, and so does the global game lock.
		if (!gameData.gameLock && manager_AI.manager.status != 5){
			
			processAI();
			
			// beginMovement doubles as a done flag: once it is set this block cannot run again, so
			// the time cap and the save happen only once.
			if (!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1){
				
				// Caps runningStageTime at 980; the next line stores currentBestTime as a string
				// in save slot 63.
				if (gameData.runningStageTime > 980){
					gameData.runningStageTime = 980;
				}
				
				gameData.saveData[63] = gameData.currentBestTime.ToString();
				
				manager_endofstageboss.beginMovement = true;
				
			}

		}
	}
	
	void processAI(){
		
		#region AI timer
		if (timerSwitchAIMode > 0){
			timerSwitchAIMode -= (30*Time.deltaTime);
			if (timerSwitchAIMode < 1){
				timerSwitchAIMode = 0;
			}
		}
		#endregion
		
		if (aiMode == 0){
		}
		#region aiMode 1 - start moving and go back to normal
		// Mode 1 lasts the 200 units set by the hit, about 6.7 seconds. Moving to mode 2 sets the
		// phase timer to 280 and the shot timer to 60, so the first shot comes 2 seconds later.
		if (aiMode == 1 && timerSwitchAIMode == 0){
			timerSwitchAIMode = 280;
			aiMode = 2;
			
			updateSelfStats();
			timerShootAttack = 60;
		}
		#endregion
		#region aiMode 2 attack
		// Mode 2 ends when the ammo runs out, not on timerSwitchAIMode. With 6 rounds, shots fire
		// at 60 units and then every 80: 60 + 5 × 80 = 460 units, about 15.3 seconds. Each shot
		// resets the shot timer to 80, so it never reaches 0 here.
		if (aiMode == 2 && timerShootAttack > 0){
			timerShootAttack -= (30*Time.deltaTime);
			if (timerShootAttack < 1){
				timerShootAttack = 80;
				attackAmmo--;
				// Translate uses the ball's local axes, so the ball spawns 5 units below the boss
				// along its own Y.
				Vector3 addPosition = new Vector3(0,-5,0);
				GameObject newTardiness	= Instantiate(Resources.Load("Gameplay/Enemy/Enemy_darkEnergyBall")) as GameObject;
				(newTardiness as GameObject).transform.position = gameObject.transform.position;
				
				managerHazard storedScriptHazard = newTardiness.GetComponent(typeof(managerHazard)) as managerHazard;
				
				gameData.playSoundEffect(23);
				
				newTardiness.transform.Translate(new Vector3(addPosition.x, addPosition.y, addPosition.z));
				
				if (attackAmmo < 1){
					// Mode 3 runs for 220 units, about 7.3 seconds, before returning to mode 0.
					timerSwitchAIMode = 220;
					aiMode = 3;
					
					updateSelfStats();
				}
			}
		}
		#endregion
		
		#region aiMode 3 spin axe
		if (aiMode == 3){
			doubleAxe.transform.Rotate(new Vector3(0, 0, 200*Time.deltaTime));
			if (timerSwitchAIMode == 0){
				timerSwitchAIMode = 50;
				aiMode = 0;
				
				updateSelfStats();
			}
		}
		
		#endregion
	}
	
	void OnTriggerEnter(Collider collision) {
		if (manager_AI.manager.status != 5){
			#region aimode 0 - detect attack
			// Only a hit from an Attack-tagged object whose managerAttackZone has an explosive
			// property above 0 starts the cycle. Colliders without that component are ignored.
			if (aiMode == 0 && collision.gameObject.tag == "Attack"){
				
				managerAttackZone attackManager = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if (attackManager != null){
					if (attackManager.attackPropertyExplosive > 0){
						aiMode = 1;
						timerShootAttack = 30;
						attackAmmo = 6;
						updateSelfStats();
						timerSwitchAIMode = 200;
						
						
						if (!lostSlasherAxe){
							lostSlasherAxe = true;
							manager_slasher.startDiscard = true;
						}
					}
				}
			}
			#endregion
			
			#region aimode 3 - detect attack
			// In mode 3 an explosive hit only pushes the boss upward, setting vertical speed to 7
			// against the -8 applied on entry.
			if (aiMode == 3 && collision.gameObject.tag == "Attack"){
				
				managerAttackZone attackManager = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if (attackManager != null){
					if (attackManager.attackPropertyExplosive > 0){
						manager_AI.manager_actor.speedVertCurrent = 7;
					}
				}
			}
			#endregion
		}
	}
	
	/// <summary>
	/// Applies the stat set for the current aiMode once per transition, so any value a mode does
	/// not set keeps the previous mode's setting. list_tex2d must hold at least two textures.
	/// </summary>
	void updateSelfStats(){
		#region aiMode 0 
		if (aiMode == 0){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[0]);
			manager_AI.manager.defensePropertyFire 			= 0;
			manager_AI.manager.defensePropertyLightning 	= 1;
			manager_AI.manager.defensePropertySword 		= 0;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 0;
			manager_AI.manager.defensePropertyHammer 		= 2;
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

			controllerWavyFlight.enabled					= true;
			controllerWavyFlight.startingY					= resetY;
		}
		#endregion
		
		#region aiMode 1
		if (aiMode == 1){
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[1]);
			manager_AI.manager.defensePropertyFire 			= 1;
			manager_AI.manager.defensePropertyLightning 	= 1;
			manager_AI.manager.defensePropertySword 		= 1;
			manager_AI.manager.defensePropertyExplosive 	= 0;
			manager_AI.manager.defensePropertyArrow 		= 1;
			manager_AI.manager.defensePropertyHammer 		= 1;
			manager_AI.manager.defensePropertyTrident 		= 0;
			manager_AI.manager.defensePropertyLance 		= 1;
			manager_AI.manager.defensePropertyBite 			= 1;
			manager_AI.manager.defensePropertyWater 		= 0;
			manager_AI.manager.defensePropertyRock 			= 1;
			manager_AI.manager.defensePropertyEnergy 		= 1;
			
			manager_AI.manager.targettable					= true;
			manager_AI.manager.harmlessToTouch				= true;
			
			manager_AI.manager.charSpeedMax					= record_charSpeedMax-4;
			
			// The change is relative, so the resulting height depends on what earlier modes left
			// in startingY.
			controllerWavyFlight.startingY					-= 20;
			controllerWavyFlight.movementAmount 			= 12;
			controllerWavyFlight.enabled					= true;
			
		}
		#endregion
		
		#region aiMode 2
		if (aiMode == 2){
			
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[1]);
			manager_AI.manager.defensePropertyFire 			= 1;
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
			
			manager_AI.manager.targettable					= false;
			manager_AI.manager.harmlessToTouch				= true;
			
			manager_AI.manager.charHopMax					= record_charHopMax;
			manager_AI.manager.charSpeedMax					= record_charSpeedMax;
			
			// Adding 40 on top of mode 1's -20 puts the path 20 units above the mode 0 baseline.
			controllerWavyFlight.startingY					+= 40;
			
		}
		#endregion
		
		#region ai mode 3
		if (aiMode == 3){
			
			spriteRenderer.material.SetTexture("_MainTex",list_tex2d[0]);
			manager_AI.manager.defensePropertyFire 			= 1;
			manager_AI.manager.defensePropertyLightning 	= 0;
			manager_AI.manager.defensePropertySword 		= 0;
			manager_AI.manager.defensePropertyExplosive 	= 1;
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
			
			manager_AI.manager.charHopMax					= 18;
			manager_AI.manager.charSpeedMax					= 0;
			
			controllerWavyFlight.startingY					-= 30;
			
			// With wavy flight off and vertical speed set to -8, the actor's own vertical movement
			// takes over until mode 0 re-enables flight.
			controllerWavyFlight.enabled					= false;
			manager_AI.manager_actor.speedVertCurrent		= -8;
		}
		#endregion
	}
}
