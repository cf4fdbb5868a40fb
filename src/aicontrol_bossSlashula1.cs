/*
 * Runs a ground boss with three modes: normal (0), stunned (1) and super jumping (2). A trigger
 * hit with a sword property in mode 0 stuns it for a countdown, swaps its texture and spawns one
 * minion at one of two points. When the countdown ends, the boss switches to mode 2 and jumps
 * until four landings are counted, then returns to mode 0. updateSelfStats writes each mode's
 * texture, defenses and movement limits onto managerEnemy. Update raises save slot 1 and the end
 * sequence when HP drops below 1.
 */
using UnityEngine;

public class aicontrol_bossSlashula1 : MonoBehaviour {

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
	/// Records the hop and speed limits that mode 0 restores and that mode 2 derives its speed
	/// from.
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

			if(!manager_endofstageboss.beginMovement && manager_AI.manager.enemyHP < 1)
			{
				gameData.saveData[1] = "1";
				manager_endofstageboss.beginMovement = true;
			}
		}
	}

	private void processAI()
	{
		// At 30 units per second, the 220 set on a hit lasts about 7.3 seconds.
		if(timerVulnerableTime > 0)
		{
			timerVulnerableTime -= 30 * Time.deltaTime;
			
			if(timerVulnerableTime < 1)
			{
				counterSuperJump = 0;
				timerVulnerableTime = 0;
				aiMode = 2;
				updateSelfStats();
			}
		}

		// The 5-unit delay, about 0.17 seconds, lets one landing count once even though isGrounded
		// stays true over several frames. It is decremented before the mode 2 check, so the first
		// grounded frame after it expires counts.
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
			// If the boss is still grounded on the frame mode 2 begins, that frame already counts
			// as the first landing.
			if(manager_AI.manager_actor.controller.isGrounded == true && timerDelaySuperjumpCount == 0)
			{
				counterSuperJump ++;
				timerDelaySuperjumpCount = 5;
			}
			
			// The jumping ends on the fourth counted landing; the counter was reset to 0 when the
			// stun ended.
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
			// Only mode 0 reacts, so sword hits while stunned or jumping neither spawn another
			// minion nor restart the countdown.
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
		
		// The stun zeroes both movement limits and leaves the boss targettable but harmless to
		// touch; one minion is spawned each time this mode is applied.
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
			// Random.Range with int bounds excludes the maximum, so 0 and 1 are equally likely and
			// each spawn point is used half the time.
			if(Random.Range(0,2) == 0)
			{
				sprite.transform.position = spawnPosition1.transform.position;
			}
			else
			{
				sprite.transform.position = spawnPosition2.transform.position;
			}
		}
		
		// Mode 2 takes its hop limit from charJumpMax and its speed from one below the recorded
		// limit; the boss is untargettable and its sword defense is 1.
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
