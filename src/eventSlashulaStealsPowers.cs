/*
 * Strips the four heroes of their powers once the player touches this trigger, then sends the
 * enemy up and to the right. Stage 0 runs steps 0 to 2. Step 0 runs on the first active frame and
 * starts music, a flash and the projectile shooter; step 1 stops the shooter after the timer. Step
 * 2 drops a pickup for each hero that carries the hero's current class, clears all five equipped
 * slots and sets every class to 0. restrictHeroMovement freezes the heroes through stage 0, and
 * preventPowerChange stays true from step 0 until step 2 finishes.
 */
using UnityEngine;

public class eventSlashulaStealsPowers : MonoBehaviour 
{
	public managerActor manager_enemy;							// The manager for the enemy.
	
	public aicontrol_wavyflight manager_enemyWavyFlight;
	public aicontrol_shootHazardProjectile manager_shootprojectile;
	
	public managerAIHero hero1AI;								// The managers for Slashula's hero AI.
	public managerAIHero hero2AI;
	public managerAIHero hero3AI;
	public managerAIHero hero4AI;
	public managerGameData gameData;							// The manager for the game's data.
	
	public int eventStage;										// The stage of the timed event.
	public int eventStep;										// The step of the timed event.
	private float timerProgressStep;							// Timer progress for the next step.
	public bool eventActivated;									// Whether or not the timed event has been activated.
	
	/// <summary>
	/// Both flags latch true in stage 1 and nothing clears them: changeEnemyHeight ends the climb
	/// and triggerEnemyFlee ends the horizontal move.
	/// </summary>
	private bool changeEnemyHeight;
	private bool triggerEnemyFlee;
	
	private void Start()
	{
		gameData = managerGameData.Instance;
	}
	
	private void Update()
	{
		if (eventActivated && !gameData.gamePause)
		{
			processEvent();
		}
	}
	
	private void processEvent()
	{
		// The timer falls 30 units per second and snaps to 0 below 1, so step 1's 80 units last
		// about 2.6 s and step 2's 60 about 2 s.
		if (timerProgressStep > 0.0F)
		{
			timerProgressStep -= 30.0F * Time.deltaTime;
			
			if (timerProgressStep < 1.0F)
			{
				timerProgressStep = 0.0F;
			}
		}
		
		if (eventStage == 0)
		{
			// Step 0 does not wait on the timer, so the 90 set on trigger is replaced by 80 in the
			// first active frame, and the increment lets step 1 run in the same frame.
			if (eventStep == 0)
			{
				gameData.preventPowerChange = true;
				
				gameData.playNewBG(1, 1, "FarewellDearFriends");
				GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
				
				manager_shootprojectile.enabled = true;
				
				restrictHeroMovement();
				
				timerProgressStep = 80.0F;
				eventStep ++;
			}
			
			if (eventStep == 1)
			{
				restrictHeroMovement();
				
				if (timerProgressStep == 0.0F)
				{
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					
					manager_shootprojectile.enabled = false;
					
					eventStep ++;
					timerProgressStep = 60.0F;
				}
			}
			
			if (eventStep == 2)
			{
				restrictHeroMovement();
				
				if (timerProgressStep == 0.0F)
				{
					gameData.playSoundEffect(25);
					
					manager_shootprojectile.enabled = false;
					
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					
					// Create the power object for the hero to pick up.
					GameObject defeatedPowerup = Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroLostPowerPermanent")) as GameObject;
					// All four gameData.manager_heroN must exist here and in restrictHeroMovement,
					// which tests none of them.
					defeatedPowerup.transform.position = gameData.manager_hero1.gameObject.transform.position;
					// Translate uses the object's own axes by default, so this moves the pickup 1
					// unit along its local -z from the hero.
					defeatedPowerup.transform.Translate(new Vector3(0,0,-1.0F));
					managerDefeatedHeroLostPower defeatedHero = defeatedPowerup.GetComponent(typeof(managerDefeatedHeroLostPower)) as managerDefeatedHeroLostPower;
					defeatedHero.facedDirection = gameData.manager_hero1.manager_actor.faceDirection;
					// powerID is read from charClass before the classes are set to 0 below, so the
					// pickups must be created first.
					defeatedHero.powerID = gameData.manager_hero1.charClass;
					
					// Create the power object for the hero to pick up.
					defeatedPowerup = Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroLostPowerPermanent")) as GameObject;
					defeatedPowerup.transform.position = gameData.manager_hero2.gameObject.transform.position;
					defeatedPowerup.transform.Translate(new Vector3(0,0,-1.0F));
					defeatedHero = defeatedPowerup.GetComponent(typeof(managerDefeatedHeroLostPower)) as managerDefeatedHeroLostPower;
					defeatedHero.facedDirection = gameData.manager_hero2.manager_actor.faceDirection;
					defeatedHero.powerID = gameData.manager_hero2.charClass;
					
					// Create the power object for the hero to pick up.
					defeatedPowerup = Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroLostPowerPermanent")) as GameObject;
					defeatedPowerup.transform.position = gameData.manager_hero3.gameObject.transform.position;
					defeatedPowerup.transform.Translate(new Vector3(0,0,-1.0F));
					defeatedHero = defeatedPowerup.GetComponent(typeof(managerDefeatedHeroLostPower)) as managerDefeatedHeroLostPower;
					defeatedHero.facedDirection = gameData.manager_hero3.manager_actor.faceDirection;
					defeatedHero.powerID = gameData.manager_hero3.charClass;
					
					// Create the power object for the hero to pick up.
					defeatedPowerup = Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroLostPowerPermanent")) as GameObject;
					defeatedPowerup.transform.position = gameData.manager_hero4.gameObject.transform.position;
					defeatedPowerup.transform.Translate(new Vector3(0,0,-1.0F));
					defeatedHero = defeatedPowerup.GetComponent(typeof(managerDefeatedHeroLostPower)) as managerDefeatedHeroLostPower;
					defeatedHero.facedDirection = gameData.manager_hero4.manager_actor.faceDirection;
					defeatedHero.powerID = gameData.manager_hero4.charClass;
					
					// Reset their power selection and atop set their classes to none.
					gameData.equippedPower1 = 0;
					gameData.equippedPower2 = 0;
					gameData.equippedPower3 = 0;
					gameData.equippedPower4 = 0;
					gameData.equippedPower5 = 0;

					// With every slot at 0, each icon becomes icon_powerups[0].
					gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
					gameData.texture2D_equippedPowerup2 = gameData.icon_powerups[gameData.equippedPower2];
					gameData.texture2D_equippedPowerup3 = gameData.icon_powerups[gameData.equippedPower3];
					gameData.texture2D_equippedPowerup4 = gameData.icon_powerups[gameData.equippedPower4];
					gameData.texture2D_equippedPowerup5 = gameData.icon_powerups[gameData.equippedPower5];
					
					gameData.selectedNewPowerup = 0;
					
					gameData.manager_hero1.charClass = 0;
					hero1AI.attemptChangeClass();
					gameData.manager_hero2.charClass = 0;
					hero2AI.attemptChangeClass();
					gameData.manager_hero3.charClass = 0;
					hero3AI.attemptChangeClass();
					gameData.manager_hero4.charClass = 0;
					hero4AI.attemptChangeClass();
					
					eventStep = 0;
					// Moving to stage 1, step 0 lets the stage 1 block below start in this same
					// frame.
					eventStage = 1;
					timerProgressStep = 0.0F;
					
					gameData.preventPowerChange = false;
				}
			}
		}
		
		if (eventStage == 1 && eventStep == 0)
		{
			// The enemy climbs at 20 with wavy flight off until y reaches 140, and startingY is
			// set to 140 before wavy flight is turned back on. After that changeEnemyHeight stays
			// true and wavy flight is enabled on every frame.
			if (manager_enemy.gameObject.transform.position.y < 140.0F && !changeEnemyHeight)
			{
				manager_enemy.speedVertCurrent = 20.0F;
				manager_enemyWavyFlight.enabled = false;
				manager_enemyWavyFlight.startingY = 140.0F;
			}
			else
			{
				changeEnemyHeight = true;
				manager_enemyWavyFlight.enabled = true;
			}
			
			if (!triggerEnemyFlee)
			{
				// The enemy flies right at 14 until x reaches 630, then faces 0 with speed 0; the
				// latch keeps this block from setting its speed again.
				if (manager_enemy.gameObject.transform.position.x < 630.0F)
				{
					manager_enemy.faceDirection = 1;
					manager_enemy.speedHorzCurrent = 14.0F;
				}
				else
				{
					triggerEnemyFlee = true;
					manager_enemy.faceDirection = 0;
					manager_enemy.speedHorzCurrent = 0.0F;
				}
			}
		}
	}
	
	private void restrictHeroMovement()
	{
		gameData.manager_hero1.manager_actor.speedVertCurrent = 0.0F;
		gameData.manager_hero1.manager_actor.speedHorzCurrent = 0.0F;
		
		gameData.manager_hero2.manager_actor.speedVertCurrent = 0.0F;
		gameData.manager_hero2.manager_actor.speedHorzCurrent = 0.0F;
		
		gameData.manager_hero3.manager_actor.speedVertCurrent = 0.0F;
		gameData.manager_hero3.manager_actor.speedHorzCurrent = 0.0F;
		
		gameData.manager_hero4.manager_actor.speedVertCurrent = 0.0F;
		gameData.manager_hero4.manager_actor.speedHorzCurrent = 0.0F;
		
		// Stage 0 calls this on every frame, so every hero's speeds are set back to zero and
		// timerDelayHop back to 30 each time.
		gameData.manager_hero1.timerDelayHop = 30.0F;
		gameData.manager_hero2.timerDelayHop = 30.0F;
		gameData.manager_hero3.timerDelayHop = 30.0F;
		gameData.manager_hero4.timerDelayHop = 30.0F;
	}
	
	private void OnTriggerEnter(Collider collision)
	{
		if (!eventActivated)
		{
			// The player collided with the hazard.
			if (collision.gameObject.tag == "Player")
			{
				timerProgressStep = 90.0F;
				eventActivated = true;
			}
		}
	}
}
