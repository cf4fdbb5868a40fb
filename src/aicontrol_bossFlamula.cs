/*
 * Runs a flying boss that switches between an airborne attacking mode (0) and a grounded
 * vulnerable mode (1). A trigger hit from an attack zone with a water property drops it into mode
 * 1 for a countdown. When the countdown ends, mode 0 stats come back and processAI lifts the boss
 * until it is above the height recorded in Start, then resumes wavy flight. updateSelfStats writes
 * each mode's defenses, touch harm, targeting, movement limits and shooter state onto the shared
 * managerEnemy. Once HP falls below 1, Update sets a save flag and starts the end-of-stage
 * sequence.
 */
using UnityEngine;

public class aicontrol_bossFlamula : MonoBehaviour {

	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	public aicontrol_wavyflight controllerWavyFlight;
	public aicontrol_shootHazardProjectile shooter1;
	public aicontrol_shootHazardProjectile shooter2;
	public aicontrol_shootHazardProjectile shooter3;
	public Texture2D[] list_tex2d;
	public int aiMode = 0;
	public int counterSuperJump = 0;
	private float timerVulnerableTime = 0;
	private float timerDelaySuperjumpCount = 0;
	public managerAIEnemy manager_AI;
	private int record_charHopMax;
	private int record_charSpeedMax;
	public Renderer spriteRenderer;
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;
	private float startingY;
	private bool returnToOriginalHeight = true;
	
	/// <summary>
	/// Captures the hop and speed limits and the starting height once, so that mode 0 can restore
	/// the limits and the climb knows where to stop after a vulnerable phase.
	/// </summary>
	private void Start () {
		gameData = managerGameData.Instance;
		manager_AI = (managerAIEnemy)this.gameObject.GetComponent(typeof(managerAIEnemy));
		record_charHopMax = this.manager_AI.manager.charHopMax;
		record_charSpeedMax = this.manager_AI.manager.charSpeedMax;		
		startingY = this.gameObject.transform.position.y;
	}

	/// <summary>
	/// Nothing advances while gameData.gameLock is set, so the vulnerable countdown pauses with it.
	/// </summary>
	private void Update () {
		if (gameData.gameLock == false)
		{
			processAI();

			// Checking beginMovement first means the write to save slot 9 and the start of the end
			// sequence happen on a single frame, even while HP stays below 1.
			if(!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1)
			{
				gameData.saveData[9] = "1";
				manager_endofstageboss.beginMovement = true;
			}
		}
	}

	private void processAI()
	{
		// Only runs once returnToOriginalHeight has been cleared, which the end of the vulnerable
		// time does.
		if(aiMode == 0 && returnToOriginalHeight == false)
		{
			// Pushes the boss upward at 28 on every frame of the climb until it passes startingY;
			// then vertical speed is zeroed and wavy flight takes over again from that height.
			manager_AI.manager_actor.actualSpeedVert = 28f;
			if(this.gameObject.transform.position.y > startingY)
			{
				manager_AI.manager_actor.speedVertCurrent = 0;
				manager_AI.manager_actor.flying = true;
				controllerWavyFlight.enabled = true;
				returnToOriginalHeight = true;
			}
		}

		if(aiMode == 1 && timerVulnerableTime > 0)
		{
			// The timer counts 30 units per second, so the 280 set on a hit lasts about 280 / 30 ≈
			// 9.3 seconds.
			timerVulnerableTime -= 30 * Time.deltaTime;
			
			// Ending below 1 sets the timer to exactly 0 so this branch stops; flying is turned
			// back on at once, and the climb runs in the mode 0 branch from the next frame.
			if(timerVulnerableTime < 1)
			{
				timerVulnerableTime = 0;
				aiMode = 0;
				returnToOriginalHeight = false;
				manager_AI.manager_actor.flying = true;
				controllerWavyFlight.enabled = true;
				updateSelfStats();
			}
		}
	}

	private void OnTriggerEnter(Collider collision)
	{
		// Hits are ignored while the managerEnemy status is 5, and only mode 0 reacts, so more
		// water hits during the vulnerable phase do not restart the countdown.
		if (manager_AI.manager.status != 5)
		{
			if(this.aiMode == 0 && collision.gameObject.tag == "Attack")
			{
				managerAttackZone asset = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if(asset != null)
				{
					// Any attack zone with a positive water property grounds the boss: wavy flight
					// and flying are turned off and mode 1 stats are applied before the countdown
					// starts.
					if(asset.attackPropertyWater > 0)
					{
						aiMode = 1;
						controllerWavyFlight.enabled = false;
						manager_AI.manager_actor.flying = false;
						updateSelfStats();
						timerVulnerableTime = 280;
					}
				}
			}
		}
	}

	private void updateSelfStats()
	{
		// Mode 0 stats are written only when a vulnerable phase ends; before the first water hit
		// the boss keeps whatever values managerEnemy started with. This mode restores the
		// recorded limits, re-enables all three shooters and leaves the boss untargettable and
		// harmless to touch.
		if(aiMode == 0)
		{
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 0;
			manager_AI.manager.defensePropertySword = 1;
			manager_AI.manager.defensePropertyExplosive = 0;
			manager_AI.manager.defensePropertyArrow = 1;
			manager_AI.manager.defensePropertyHammer = 1;
			manager_AI.manager.defensePropertyTrident = 1;
			manager_AI.manager.defensePropertyLance = 1;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 2;
			manager_AI.manager.defensePropertyRock = 1;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = false;
			manager_AI.manager.harmlessToTouch = true;
			manager_AI.manager.charHopMax = record_charHopMax;
			manager_AI.manager.charSpeedMax = record_charSpeedMax;
			this.shooter1.enabled = true;
			this.shooter2.enabled = true;
			this.shooter3.enabled = true;
		}
		
		// Mode 1 stops hopping and horizontal movement by zeroing both limits and silences the
		// shooters. It makes the boss targettable and harmful to touch, and its water defense
		// drops from 2 to 0.
		if(aiMode == 1)
		{
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 1;
			manager_AI.manager.defensePropertySword = 1;
			manager_AI.manager.defensePropertyExplosive = 0;
			manager_AI.manager.defensePropertyArrow = 1;
			manager_AI.manager.defensePropertyHammer = 1;
			manager_AI.manager.defensePropertyTrident = 1;
			manager_AI.manager.defensePropertyLance = 1;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 0;
			manager_AI.manager.defensePropertyRock = 1;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = true;
			manager_AI.manager.harmlessToTouch = false;
			manager_AI.manager.charHopMax = 0;
			manager_AI.manager.charSpeedMax = 0;
			this.shooter1.enabled = false;
			this.shooter2.enabled = false;
			this.shooter3.enabled = false;
		}

		if(aiMode == 2)
		{
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 0;
			manager_AI.manager.defensePropertySword = 1;
			manager_AI.manager.defensePropertyExplosive = 0;
			manager_AI.manager.defensePropertyArrow = 0;
			manager_AI.manager.defensePropertyHammer = 0;
			manager_AI.manager.defensePropertyTrident = 0;
			manager_AI.manager.defensePropertyLance = 0;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 0;
			manager_AI.manager.defensePropertyRock = 0;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = false;
			manager_AI.manager.harmlessToTouch = true;
			manager_AI.manager.charHopMax = manager_AI.manager.charJumpMax;
			manager_AI.manager.charSpeedMax = record_charSpeedMax -1;
		}
	}	

}
