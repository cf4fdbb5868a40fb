/*
 * Runs a flying boss through three modes: idle flight (0), a lightning barrage (1) and a grounded
 * vulnerable state (2). A trigger hit with a lightning property starts mode 1. That mode spawns a
 * large untagged lightning wave at a fixed spot on one timer and fires four growing lightning
 * waves from the boss on another. After the fourth shot the boss drops out of flight into mode 2.
 * When managerEnemy reports status 3 during mode 2, processAI returns to mode 0 and lifts the boss
 * back to its starting height. Update raises save slot 5 and the end sequence once HP falls below
 * 1.
 */
using UnityEngine;

public class aicontrol_bossShockula : MonoBehaviour {

	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	public aicontrol_wavyflight controllerWavyFlight;
	public Texture2D[] list_tex2d;
	public int aiMode = 0;
	public int counterSuperJump = 0;
	private float timerVulnerableTime = 0;
	private float timerDelaySuperjumpCount = 0;
	public managerAIEnemy manager_AI;
	private int record_charHopMax;
	private int record_charSpeedMax;
	private float startingY;
	private int countedHits;
	private float timerShootLightning = 40;
	private int lightningAmmo = 4;
	private bool returnToOriginalHeight = true;
	private float timerSpecialEffectLighting = 60;
	public Renderer spriteRenderer;
	public GameObject spawnPosition1;
	public GameObject spawnPosition2;

	/// <summary>
	/// Records the hop and speed limits and the starting height. Mode 0 restores the limits, mode 1
	/// adds 4 to the recorded speed, and the mode 0 climb stops once the boss is above this height.
	/// </summary>
	private void Start () {
		gameData = managerGameData.Instance;
		manager_AI = (managerAIEnemy)this.gameObject.GetComponent(typeof(managerAIEnemy));
		record_charHopMax = this.manager_AI.manager.charHopMax;
		record_charSpeedMax = this.manager_AI.manager.charSpeedMax;		
		startingY = this.gameObject.transform.position.y;
	}

	private void Update () {
		if (gameData.gameLock == false)
		{
			processAI();

			// Guarded by beginMovement, so save slot 5 and the end sequence are triggered on one
			// frame only.
			if(!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1)
			{
				gameData.saveData[5] = "1";
				manager_endofstageboss.beginMovement = true;
			}
		}
	}

	private void processAI()
	{
		// Status 3 is the only way out of mode 2 in this class; resetting status to 0 afterwards
		// stops the value from being seen again on later frames.
		if(aiMode == 2 && manager_AI.manager.status == 3)
		{
			aiMode = 0;
			returnToOriginalHeight = false;
			updateSelfStats();
			manager_AI.manager.status = 0;
		}

		// Pushes the boss up at 28 each frame until it passes startingY, then zeroes vertical
		// speed and resumes flying and wavy flight.
		if(aiMode == 0 && returnToOriginalHeight == false)
		{
			manager_AI.manager_actor.actualSpeedVert = 28f;
				if(this.gameObject.transform.position.y > startingY)
				{
					manager_AI.manager_actor.speedVertCurrent = 0;
					manager_AI.manager_actor.flying = true;
					controllerWavyFlight.enabled = true;
					returnToOriginalHeight = true;
				}
		}

		if(aiMode == 1)
		{
			// At 30 units per second the 60-unit timer fires about every 2 seconds while mode 1
			// lasts; nothing else resets it, so its remaining value carries into the next mode 1.
			if(timerSpecialEffectLighting > 0)
			{

				timerSpecialEffectLighting -= 30 * Time.deltaTime;
				
				if(timerSpecialEffectLighting < 1)
				{
					timerSpecialEffectLighting = 60;

					GameObject effect = (GameObject)Instantiate(Resources.Load("Gameplay/Props/hazard_lightningwave"));

					effect.transform.position = new Vector3(-32,232,28);

					effect.tag = "Untagged";
					
					Vector3 effectVelocity = new Vector3(3.5f,3.5f,3.5f);
					effect.transform.localScale = effectVelocity;
				}
			}

			if(timerShootLightning > 0)
			{
				// This timer drops at 60 units per second. The 30 set on a hit gives the first
				// shot after about 0.5 seconds, and the 330 reset spaces later shots about 5.5
				// seconds apart, so all four take roughly 17 seconds.
				timerShootLightning -= 60 * Time.deltaTime;
				
				if(timerShootLightning < 1)
				{
					gameData.playSoundEffect(2);					
	
					this.timerShootLightning = 330;

					lightningAmmo --;

					// Both x values are zero, so the wave starts 5 units below the boss along its
					// own local axes and gets zero movement whichever way the boss faces.
					Vector3 offsetFromEmitter = new Vector3(0, -5, 0);
					Vector3 offsetXMovementOnDirection = new Vector3(0, 0, 0);
	
					GameObject sprite = (GameObject)Instantiate(Resources.Load("Gameplay/Props/hazard_lightningwave"));
	
					sprite.transform.position = this.gameObject.transform.position;

					managerHazard hazard = (managerHazard)sprite.GetComponent(typeof(managerHazard));

					if(manager_AI.manager_actor.faceDirection == 0)
					{
						offsetFromEmitter.x = offsetFromEmitter.x * -1;
						hazard.movement = new Vector3(offsetXMovementOnDirection.x * -1,0,0);
					}

					if(manager_AI.manager_actor.faceDirection == 1)
					{
						hazard.movement = new Vector3(offsetXMovementOnDirection.x,0,0);
					}
					
					sprite.transform.Translate(new Vector3(offsetFromEmitter.x, offsetFromEmitter.y, offsetFromEmitter.z));

					// The size follows the ammo left after this shot: 0.5, 0.7, 1.5, then 2 on the
					// last shot, which also spawns a white flash.
					Vector3 lightningSize = new Vector3(0.5f, 0.5f, 0.5f);

					if(lightningAmmo == 3)
					{
						lightningSize = new Vector3(0.5f, 0.5f, 0.5f);
					}
					if(lightningAmmo == 2)
					{
						lightningSize = new Vector3(0.7f, 0.7f, 0.7f);
					}
					if(lightningAmmo == 1)
					{
						lightningSize = new Vector3(1.5f, 1.5f, 1.5f);
					}
					if(lightningAmmo == 0)
					{
						GameObject effect = (GameObject)Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite"));
						lightningSize = new Vector3(2f, 2f, 2f);
					}
					
					sprite.transform.localScale = lightningSize;

					// After the fourth shot the boss stops flying and enters mode 2. The shot
					// timer stays at 330 but is no longer read, and the next lightning hit resets
					// it to 30 with 4 ammo.
					if(lightningAmmo < 1)
					{
						controllerWavyFlight.enabled = false;
						manager_AI.manager_actor.flying = false;

						aiMode = 2;
						countedHits = 0;

						updateSelfStats();
					}
				}
			}
		}
	}

	private void OnTriggerEnter(Collider collision)
	{
		if (manager_AI.manager.status != 5)
		{
			// Only mode 0 reacts, so lightning hits during the barrage or the vulnerable state do
			// not restart the barrage; all hits are ignored while status is 5.
			if(this.aiMode == 0 && collision.gameObject.tag == "Attack")
			{
				managerAttackZone asset = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if(asset != null)
				{
					if(asset.attackPropertyLightning > 0)
					{
						aiMode = 1;
						timerShootLightning = 30;
						lightningAmmo = 4;
						updateSelfStats();
					}
				}
			}
		}
	}

	private void updateSelfStats()
	{
		if(aiMode == 0)
		{
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 1;
			manager_AI.manager.defensePropertySword = 0;
			manager_AI.manager.defensePropertyExplosive = 0;
			manager_AI.manager.defensePropertyArrow = 0;
			manager_AI.manager.defensePropertyHammer = 0;
			manager_AI.manager.defensePropertyTrident = 0;
			manager_AI.manager.defensePropertyLance = 0;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 0;
			manager_AI.manager.defensePropertyRock = 0;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = true;
			manager_AI.manager.harmlessToTouch = true;
			manager_AI.manager.charHopMax = record_charHopMax;
			manager_AI.manager.charSpeedMax = record_charSpeedMax;
		}
		
		// Mode 1 leaves charHopMax and flying as they are and only raises speed to 4 over the
		// recorded limit; the boss is untargettable but harmful to touch.
		if(aiMode == 1)
		{
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 0;
			manager_AI.manager.defensePropertySword = 0;
			manager_AI.manager.defensePropertyExplosive = 0;
			manager_AI.manager.defensePropertyArrow = 1;
			manager_AI.manager.defensePropertyHammer = 0;
			manager_AI.manager.defensePropertyTrident = 0;
			manager_AI.manager.defensePropertyLance = 0;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 0;
			manager_AI.manager.defensePropertyRock = 0;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = false;
			manager_AI.manager.harmlessToTouch = false;
			manager_AI.manager.charSpeedMax = record_charSpeedMax + 4;
		}
		
		// Mode 2 sets most defenses to 1, hammer to 2 and lightning to 0, makes the boss
		// targettable and stops all movement by zeroing both limits.
		if(aiMode == 2)
		{
			manager_AI.manager.defensePropertyFire = 1;
			manager_AI.manager.defensePropertyLightning = 0;
			manager_AI.manager.defensePropertySword = 1;
			manager_AI.manager.defensePropertyExplosive = 1;
			manager_AI.manager.defensePropertyArrow = 1;
			manager_AI.manager.defensePropertyHammer = 2;
			manager_AI.manager.defensePropertyTrident = 1;
			manager_AI.manager.defensePropertyLance = 1;
			manager_AI.manager.defensePropertyBite = 1;
			manager_AI.manager.defensePropertyWater = 1;
			manager_AI.manager.defensePropertyRock = 1;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = true;
			manager_AI.manager.harmlessToTouch = true;
			manager_AI.manager.charSpeedMax = 0;
			manager_AI.manager.charHopMax = 0;
		}
	}	
}
