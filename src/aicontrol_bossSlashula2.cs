/*
 * Drives a ground boss through normal (0), stunned (1) and super jumping (2) modes. A
 * sword-property trigger hit in mode 0 stuns it, changes its texture and spawns a minion at one of
 * two points. When the stun countdown runs out, the boss super jumps until four landings have been
 * counted and then goes back to mode 0. Each mode change goes through updateSelfStats, which
 * writes the stats onto managerEnemy. Update marks save slot 1 and starts the end sequence once HP
 * is below 1.
 */
using UnityEngine;

public class aicontrol_bossSlashula2 : MonoBehaviour {

	public Transform transform_doubleaxe;

	private managerGameData gameData;
	public managerEndOfStageBoss manager_endofstageboss;
	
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

	/// <summary>
	/// Keeps the starting hop and speed limits; mode 0 restores them and mode 2 uses the speed
	/// limit minus 1.
	/// </summary>
	private void Start () {
		gameData = managerGameData.Instance;
		managerAIEnemy manager_AI = (managerAIEnemy)this.gameObject.GetComponent(typeof(managerAIEnemy));
		record_charHopMax = manager_AI.manager.charHopMax;
		record_charSpeedMax = manager_AI.manager.charSpeedMax;		
	}

	private void Update () {
		if (gameData.gameLock == false)
		{
			processAI();

			// beginMovement is set in the same step, so this block runs on one frame only.
			if(!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1)
			{
				gameData.saveData[1] = "1";
				manager_endofstageboss.beginMovement = true;
			}
		}
	}

	private void processAI()
	{
		if(timerVulnerableTime > 0)
		{
			// The 220 set on a hit drains at 30 units per second, lasting roughly 7.3 seconds.
			timerVulnerableTime -= 30 * Time.deltaTime;
			
			if(timerVulnerableTime < 1)
			{
				counterSuperJump = 0;
				timerVulnerableTime = 0;
				aiMode = 2;
				updateSelfStats();
			}
		}
		
		// This short delay, about 0.17 seconds, keeps one landing from being counted on several
		// grounded frames; because it is decremented first, a grounded frame counts as soon as the
		// delay reaches 0.
		if(timerDelaySuperjumpCount > 0)
		{
			timerDelaySuperjumpCount -= 30 * Time.deltaTime;
			
			if(timerDelaySuperjumpCount < 1)
			{
				timerDelaySuperjumpCount = 0;
			}
		}
		
		if(aiMode == 2) //super jumping
		{
			// A landing is counted only while grounded and with no delay pending; each counted
			// landing starts a new 5-unit delay.
			if(manager_AI.manager_actor.controller.isGrounded == true && timerDelaySuperjumpCount == 0)
			{
				counterSuperJump ++;
				timerDelaySuperjumpCount = 5;
			}
			
			// The fourth counted landing ends the jumps and restores mode 0 stats.
			if(counterSuperJump > 3)
			{
				aiMode = 0;
				updateSelfStats();
			}
		}
	}

	private void OnTriggerEnter(Collider collision)
	{
		if (manager_AI.manager.status != 5)
		{
			// Further sword hits are ignored outside mode 0, and all hits are ignored while status
			// is 5.
			if(this.aiMode == 0 && collision.gameObject.tag == "Attack")
			{
				managerAttackZone asset = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
				
				if(asset != null)
				{
					if(asset.attackPropertySword > 0)
					{
						aiMode = 1;
						updateSelfStats();
						timerVulnerableTime = 220;
					}
				}
			}
		}
	}

	private void updateSelfStats()
	{
		if(aiMode == 0)
		{
			spriteRenderer.material.SetTexture("_MainTex", list_tex2d[0]);
			manager_AI.manager.defensePropertyFire = 0;
			manager_AI.manager.defensePropertyLightning = 0;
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
			manager_AI.manager.harmlessToTouch = false;
			manager_AI.manager.charHopMax = record_charHopMax;
			manager_AI.manager.charSpeedMax = record_charSpeedMax;
		}
		
		// Stunned: the texture switches to list_tex2d[1], both movement limits are zeroed, and the
		// boss is targettable but harmless to touch.
		if(aiMode == 1)
		{
			spriteRenderer.material.SetTexture("_MainTex", list_tex2d[1]);
			manager_AI.manager.defensePropertyFire = 1;
			manager_AI.manager.defensePropertyLightning = 1;
			manager_AI.manager.defensePropertySword = 0;
			manager_AI.manager.defensePropertyExplosive = 2;
			manager_AI.manager.defensePropertyArrow = 1;
			manager_AI.manager.defensePropertyHammer = 0;
			manager_AI.manager.defensePropertyTrident = 0;
			manager_AI.manager.defensePropertyLance = 0;
			manager_AI.manager.defensePropertyBite = 0;
			manager_AI.manager.defensePropertyWater = 1;
			manager_AI.manager.defensePropertyRock = 0;
			manager_AI.manager.defensePropertyEnergy = 1;
			manager_AI.manager.targettable = true;
			manager_AI.manager.harmlessToTouch = true;
			manager_AI.manager.charHopMax = 0;
			manager_AI.manager.charSpeedMax = 0;
			
			GameObject sprite = (GameObject)Instantiate(Resources.Load("Gameplay/Enemy/Enemy_oblobMinty"));
			// Random.Range(0,2) returns 0 or 1, so either spawn point is picked with equal chance.
			if(Random.Range(0,2) == 0)
			{
				sprite.transform.position = spawnPosition1.transform.position;
			}
			else
			{
				sprite.transform.position = spawnPosition2.transform.position;
			}
		}
		
		// Super jumping: the hop limit becomes charJumpMax and the speed limit becomes the
		// recorded speed minus 1, while the boss cannot be targeted.
		if(aiMode == 2)
		{
			spriteRenderer.material.SetTexture("_MainTex", list_tex2d[0]);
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
			manager_AI.manager.harmlessToTouch = false;
			manager_AI.manager.charHopMax = manager_AI.manager.charJumpMax;
			manager_AI.manager.charSpeedMax = record_charSpeedMax -1;
		}
	}	
}
