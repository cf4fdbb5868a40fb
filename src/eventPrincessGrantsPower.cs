/*
 * Grants power 11 to every hero present when the player touches this trigger, but only for saves
 * where all five checked flags are set; otherwise Start removes the princess, armor, magic effect
 * and this object. Once activated, Update runs processEvent on each frame without gameLock: stage
 * 0 does all the granting in one frame, stage 1 holds the heroes still until the timer runs out,
 * and stage 2 then moves the enemy right.
 */
using UnityEngine;

public class eventPrincessGrantsPower : MonoBehaviour 
{
	public GameObject princessNPC;							// The princess.
	public GameObject wyverniteArmor;						// The Wyverite Armor
	public GameObject magicEffect;							// The magic effect.
	public managerActor manager_enemy;						// The enemy manager.
	
	public managerGameData gameData;						// The manager for the game's data.
	public int eventStage;									// The stage of the timed event.
	public int eventStep;									// The step of the timed event.
	private float timerProgressStep;						// Timer progress for the next step.
	public bool eventActivated;								// Whether or not the timed event has been activated.
	
	public managerAIHero hero1AI;
	public managerAIHero hero2AI;
	public managerAIHero hero3AI;
	public managerAIHero hero4AI;
	
	private void Start()
	{
		gameData = managerGameData.Instance;
		
		// Counts the even save slots 0 to 8 that hold "1", so saveData needs at least nine
		// entries; with 4 or fewer set, the event is removed.
		int totalPowers = 0;
		
		if (gameData.saveData[0] == "1")
		{
			totalPowers ++;
		}
		if (gameData.saveData[2] == "1")
		{
			totalPowers ++;
		}
		if (gameData.saveData[4] == "1")
		{
			totalPowers ++;
		}
		if (gameData.saveData[6] == "1")
		{
			totalPowers ++;
		}
		if (gameData.saveData[8] == "1")
		{
			totalPowers ++;
		}
		
		if (totalPowers >= 5)
		{
		}
		else
		{
			// Delete the princess.
			Destroy(princessNPC);
			Destroy(wyverniteArmor);
			// Destroy is deferred to the end of the frame, so destroying this object first still
			// lets the next line run.
			Destroy(this.gameObject);
			Destroy(magicEffect);
		}
	}
	
	private void Update()
	{
		if (eventActivated && !gameData.gameLock)
		{
			processEvent();
		}
	}
	
	private void processEvent()
	{
		// The timer falls 30 units per second and snaps to 0 below 1, so 50 units reach 0 after
		// about (50 - 1) / 30 ≈ 1.6 seconds.
		if (timerProgressStep > 0.0F)
		{
			timerProgressStep -= 30.0F * Time.deltaTime;
			
			if (timerProgressStep < 1.0F)
			{
				timerProgressStep = 0.0F;
			}
		}
		
		// Stage 0 does not wait on the timer and runs on the first active frame, so the 20 set on
		// trigger is replaced by 50.
		if (eventStage == 0)
		{
			gameData.playSoundEffect(24);
			
			GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
			
			gameData.playNewBG(1, 1, "DesperateChase");
			
			// Power up.
			Destroy(wyverniteArmor);
			
			gameData.equippedPower1 = 11;
			gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
			
			// selectedNewPowerup is 11 only while the attemptChangeClass calls run. Each heroNAI
			// must be assigned whenever the matching gameData.manager_heroN exists, since only the
			// latter is tested.
			gameData.selectedNewPowerup = 11;
			if (gameData.manager_hero1){gameData.manager_hero1.charClass = 11;hero1AI.attemptChangeClass();}
			if (gameData.manager_hero2){gameData.manager_hero2.charClass = 11;hero2AI.attemptChangeClass();}
			if (gameData.manager_hero3){gameData.manager_hero3.charClass = 11;hero3AI.attemptChangeClass();}
			if (gameData.manager_hero4){gameData.manager_hero4.charClass = 11;hero4AI.attemptChangeClass();}
			
			gameData.selectedNewPowerup = 0;
			
			restrictHeroMovement();
			
			timerProgressStep = 50.0F;
			// The increment lets the stage 1 block below run in this same frame.
			eventStage ++;
		}
		
		if (eventStage == 1)
		{	
			restrictHeroMovement();
			
			if (timerProgressStep == 0.0F)
			{
				eventStage = 2;
			}
		}
		
		if (eventStage == 2)
		{
			// Stage 2 has no exit: every frame the enemy moves right at 7 until x reaches 680,
			// then at 20.
			if (manager_enemy.gameObject.transform.position.x < 680.0F)
			{
				manager_enemy.faceDirection = 1;
				manager_enemy.speedHorzCurrent = 7.0F;
			}
			else
			{
				manager_enemy.faceDirection = 1;
				manager_enemy.speedHorzCurrent = 20.0F;
			}
		}
	}
	
	private void restrictHeroMovement()
	{
		// Each hero present gets zero speeds and a timerDelayHop of 30 on every call.
		if (gameData.manager_hero1)
		{
			gameData.manager_hero1.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero1.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero1.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero2)
		{
			gameData.manager_hero2.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero2.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero2.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero3)
		{
			gameData.manager_hero3.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero3.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero3.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero4)
		{
			gameData.manager_hero4.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero4.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero4.timerDelayHop = 30.0F;
		}
	}
	
	private void OnTriggerEnter(Collider collision)
	{
		if (!eventActivated)
		{
			// The player collided with the hazard.
			if (collision.gameObject.tag == "Player")
			{
				timerProgressStep = 20.0F;
				eventActivated = true;
			}
		}
	}
}
