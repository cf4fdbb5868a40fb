/*
 * Plays out the return of the heroes' stolen powers once the player touches this trigger, then
 * sets five fixed equipped powers and removes itself. processEvent moves eventStep from 0 to 3,
 * with each step waiting for timerProgressStep to reach 0 and then setting it again.
 * restrictHeroMovement runs on every frame of every step to freeze the heroes and reset their
 * health. At step 1 the stolen-powers ring is swapped for a newly spawned returning ring, which
 * steps 2 and 3 slow, shrink and finally destroy.
 */
using UnityEngine;

public class eventReturnPowers : MonoBehaviour 
{
	public managerGameData gameData;						// The manager for the game's data.
	
	public managerAIHero hero1AI;							// The hero's AI (needed to run the change class script).
	public managerAIHero hero2AI;							// The hero's AI (needed to run the change class script).
	public managerStolenPowers object_stolenPowers;			// The stolen powers.
	public managerStolenPowers object_returningPowers;		// The stolen powers.
	
	public int eventStage;									// The stage of the timed event.
	public int eventStep;									// The step of the timed event.
	private float timerProgressStep;						// Timer progress for the next step.
	public bool eventActivated;								// Whether or not the timed event has been activated.
	
	private void Start()
	{
		gameData = managerGameData.Instance;
	}
	
	private void Update()
	{
		if (eventActivated && !gameData.gameLock)
		{
			processEvent();
		}
	}
	
	private void OnTriggerEnter(Collider collision)
	{
		if (!eventActivated)
		{
			// The player collided with the hazard.
			if (collision.gameObject.tag == "Player")
			{
				// 30 timer units last about one second at 30 per second before step 0 advances.
				timerProgressStep = 30.0F;
				eventActivated = true;
			}
		}
	}
	
	private void processEvent()
	{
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
			if (eventStep == 0)
			{
				restrictHeroMovement();
				
				// Set on every frame of step 0; step 1 raises it to 2.5 just before destroying
				// that object.
				object_stolenPowers.speedMultiplier = 2.0F;

				if (timerProgressStep == 0.0F)
				{
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
				
					timerProgressStep = 50.0F;
					// After the increment, the step 1 block runs in the same frame but waits, as
					// the timer is now 50.
					eventStep ++;
				}
			}
			
			if (eventStep == 1)
			{
				restrictHeroMovement();
				
				if (timerProgressStep == 0.0F)
				{
					gameData.playSoundEffect(24);
					
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					
					GameObject newPower = Instantiate(Resources.Load("Gameplay/Props/prop_stolenPowersReturn")) as GameObject;
					// The prefab must carry a managerStolenPowers component, or the cast yields
					// null and the next line throws.
					object_returningPowers = newPower.GetComponent(typeof(managerStolenPowers)) as managerStolenPowers;
					// Copying the old ring's position, its rotation and the rotations of all five
					// powers makes the new ring start exactly where the old one stands.
					object_returningPowers.gameObject.transform.position = object_stolenPowers.gameObject.transform.position;
					object_returningPowers.gameObject.transform.rotation = object_stolenPowers.gameObject.transform.rotation;
					object_returningPowers.power1.transform.rotation = object_stolenPowers.power1.transform.rotation;
					object_returningPowers.power2.transform.rotation = object_stolenPowers.power2.transform.rotation;
					object_returningPowers.power3.transform.rotation = object_stolenPowers.power3.transform.rotation;
					object_returningPowers.power4.transform.rotation = object_stolenPowers.power4.transform.rotation;
					object_returningPowers.power5.transform.rotation = object_stolenPowers.power5.transform.rotation;
					
					object_stolenPowers.speedMultiplier = 2.5F;
					
					// The old ring goes here; from step 2 on only object_returningPowers is used.
					Destroy(object_stolenPowers.gameObject);
					
					timerProgressStep = 40.0F;
					eventStep ++;
				}
			}
			
			if (eventStep == 2)
			{
				restrictHeroMovement();
				
				if (timerProgressStep == 0.0F)
				{
					object_returningPowers.speedMultiplier = 0.35F;

					timerProgressStep = 50.0F;
					eventStep ++;
				}
			}
			
			if (eventStep == 3)
			{
				restrictHeroMovement();
				
				Vector3 scale = object_returningPowers.transform.localScale;
				// Only x is tested, so y and z shrink with it only if the scale is uniform. At
				// 0.25 per second over the 50-unit wait of about 1.6 s, a scale of 1.0 falls to
				// about 0.59 and never reaches the 0.5 floor.
				if (scale.x > 0.5F)
				{
					scale.x -= 0.25F * Time.deltaTime;
					scale.y -= 0.25F * Time.deltaTime;
					scale.z -= 0.25F * Time.deltaTime;
					object_returningPowers.transform.localScale = scale;
				}

				if (timerProgressStep == 0.0F)
				{
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					GameObject newObject2 = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					
					Destroy(object_returningPowers.gameObject);
					
					// Restore the hero classes.
					gameData.equippedPower1 = 1;
					gameData.equippedPower2 = 8;
					gameData.equippedPower3 = 6;
					gameData.equippedPower4 = 10;
					gameData.equippedPower5 = 3;
					
					// Each icon is looked up by its slot's power ID, so icon_powerups needs at
					// least 11 entries to hold ID 10.
					gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
					gameData.texture2D_equippedPowerup2 = gameData.icon_powerups[gameData.equippedPower2];
					gameData.texture2D_equippedPowerup3 = gameData.icon_powerups[gameData.equippedPower3];
					gameData.texture2D_equippedPowerup4 = gameData.icon_powerups[gameData.equippedPower4];
					gameData.texture2D_equippedPowerup5 = gameData.icon_powerups[gameData.equippedPower5];
					
					timerProgressStep = 30.0F;
					eventStep ++;
					// Destroying this object ends the event at the end of this frame.
					Destroy(this.gameObject);
				}
			}
		}
	}
	
	private void restrictHeroMovement()
	{
		// Each call resets the health of every hero present to 4, along with the zeroed speeds and
		// a timerDelayHop of 30. Since steps 0 to 3 call it on every frame, the heroes stay in
		// place at 4 health.
		if (gameData.manager_hero1)
		{
			gameData.manager_hero1.charHealthCurrent = 4;
			gameData.manager_hero1.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero1.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero1.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero2)
		{
			gameData.manager_hero2.charHealthCurrent = 4;
			gameData.manager_hero2.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero2.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero2.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero3)
		{
			gameData.manager_hero3.charHealthCurrent = 4;
			gameData.manager_hero3.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero3.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero3.timerDelayHop = 30.0F;
		}
		
		if (gameData.manager_hero4)
		{
			gameData.manager_hero4.charHealthCurrent = 4;
			gameData.manager_hero4.manager_actor.speedVertCurrent = 0.0F;
			gameData.manager_hero4.manager_actor.speedHorzCurrent = 0.0F;
			gameData.manager_hero4.timerDelayHop = 30.0F;
		}
	}
}
