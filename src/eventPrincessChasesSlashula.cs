using UnityEngine;

/// <summary>
/// Scripted chase scene run one step per frame while eventActivated is set; nothing in this file
/// sets that flag, so it must be set from outside.
/// </summary>
public class eventPrincessChasesSlashula : MonoBehaviour 
{
	public managerActor manager_enemy;					// The manager for the enemy.
	
	public aicontrol_wavyflight manager_enemyWavyFlight;
	public aicontrol_shootHazardProjectile manager_shootprojectile;
	
	public managerNPC hero1;							// The manager for princess hero 1.
	public managerNPC hero2;							// The manager for princess hero 2.
	public managerNPC hero3;							// The manager for princess hero 3.
	public managerNPC hero4;							// The manager for princess hero 4.
	
	public Texture2D heroStand;						// The texture for the standing frame.
	
	public managerAIHero manager_princess;				// The manager for the princess.
	public managerAIHero managerMainHero;				// The manager for the hero.
	public managerGameData gameData;					// The manager for the game's data.
	public int eventStage;								// The stage of the timed event.
	public int eventStep;								// The step of the timed event.
	private float timerProgressStep;					// Timer progress for the next step.
	public bool eventActivated;							// Whether or not the timed event has been activated.
	
	private bool startedNewSong;
	
	private void Start()
	{
		gameData = managerGameData.Instance;
		gameData.cinematicLock = true;
		gameData.currentWorld = -1;
		gameData.currentStage = 0;
		gameData.currentBestTime = 999;
		// Delays shooting and the chase song; at 30 units per second, 80 units is about 2.7
		// seconds.
		timerProgressStep = 80.0F;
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
		if (timerProgressStep > 0.0F)
		{
			// Counts down at 30 units per second, so a timer value of 30 is about one second.
			// Values below 1 snap to exactly 0, which is what the == 0 checks below rely on.
			timerProgressStep -= 30.0F * Time.deltaTime;
			
			if (timerProgressStep < 1.0F)
			{
				timerProgressStep = 0.0F;
			}
		}
		
		if (eventStage == 0)
		{
			if (timerProgressStep == 0.0F)
			{
				// The null test lets the scene run with no shooter assigned. Step 0 disables it
				// later without that test, so it must be assigned by the time the princess reaches
				// x 35; only step 0 turns it on, so it stays off once the chase has stopped it.
				if (eventStep == 0 && manager_shootprojectile != null && manager_shootprojectile)
				{
					manager_shootprojectile.enabled = true;
				}
			
				// Guards against restarting the song each frame, since the zero timer stays true
				// on every later frame.
				if (!startedNewSong)
				{
					startedNewSong = true;
					gameData.playNewBG(1, 1, "DesperateChase");
				}
			}
			
			if (eventStep == 0)
			{
				manager_enemy.speedHorzCurrent = 22.0F;
				manager_enemy.faceDirection = 1;
				
				manager_princess.manager_actor.speedHorzCurrent = 12.0F;
				manager_princess.manager_actor.faceDirection = 1;
				
				// Texture swaps fire on every frame past each x threshold; repeating them is
				// harmless because they assign the same texture.
				if (manager_princess.transform.position.x >= -25.0F)
				{
					hero1.list_tex2d[0] = heroStand;
					hero2.list_tex2d[0] = heroStand;
				}
				
				if (manager_princess.transform.position.x >= -15.0F)
				{
					hero3.list_tex2d[0] = heroStand;
					hero4.list_tex2d[0] = heroStand;
				}
				
				// Ends the chase when the princess reaches x 35: pause for about one second, then
				// stop the shooting.
				if (manager_princess.transform.position.x >= 35.0F)
				{
                    eventStep = 1;
					timerProgressStep = 30.0F;
					
					manager_shootprojectile.enabled = false;
				}
			}
			
			if (eventStep == 1)
			{
				// Step 1 keeps the princess still for 30 units, about one second.
				manager_princess.manager_actor.faceDirection = 0;
				manager_princess.manager_actor.speedHorzCurrent = 0.0F;
				
				if (timerProgressStep == 0.0F)
				{
					eventStep = 2;
					timerProgressStep = 30.0F;
				}
			}
			
			if (eventStep == 2)
			{
				manager_enemy.speedHorzCurrent = 22.0F;
				manager_enemy.faceDirection = 1;
				
				manager_princess.manager_actor.faceDirection = 1;
				manager_princess.manager_actor.speedHorzCurrent = 3.0F;
				
				if (timerProgressStep == 0.0F)
				{
					// selectedNewPowerup is set only for the class change call and reset to 0
					// right after, so it does not carry into later power selection.
					gameData.selectedNewPowerup = 1;
					manager_princess.attemptChangeClass();
					gameData.selectedNewPowerup = 0;
					gameData.playSoundEffect(22);
					
					eventStep = 3;
					// The princess runs at 20 for 120 units, about four seconds, before the blast.
					timerProgressStep = 120.0F;
				}
			}
			
			if (eventStep == 3)
			{
				manager_enemy.speedHorzCurrent = 22.0F;
				manager_enemy.faceDirection = 1;
				
				manager_princess.manager_actor.faceDirection = 1;
				manager_princess.manager_actor.speedHorzCurrent = 20.0F;
				
				if (timerProgressStep == 0.0F)
				{
					GameObject newObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
					
					gameData.playSoundEffect(13);
					
					timerProgressStep = 20.0F;
					eventStep = 4;
					
					// Both actors are destroyed here, and no later step uses them, so nothing
					// after this may touch manager_princess or manager_enemy.
					Destroy(manager_princess.gameObject);
					Destroy(manager_enemy.gameObject);
					
					GameObject Explosion1 = Instantiate(Resources.Load("Gameplay/Effects/EffectExplode")) as GameObject;
					// Each blast spot gets an explosion at z 4 and smoke at z 8, so the smoke sits
					// at a different depth from the flash.
					Explosion1.transform.position = new Vector3(86.0F, 86.0F, 4.0F);
					
					GameObject Explosion100 = Instantiate(Resources.Load("Gameplay/Effects/EffectExplodeSmoke")) as GameObject;
					Explosion100.transform.position = new Vector3(86.0F, 86.0F, 8.0F);
					
					GameObject Explosion2 = Instantiate(Resources.Load("Gameplay/Effects/EffectExplode")) as GameObject;
					Explosion2.transform.position = new Vector3(66.0F, 86.0F, 4.0F);
					
					GameObject Explosion200 = Instantiate(Resources.Load("Gameplay/Effects/EffectExplodeSmoke")) as GameObject;
					Explosion200.transform.position = new Vector3(66.0F, 86.0F, 8.0F);
					
					gameData.playNewBG(1, 1, "FarewellDearFriends");
					
					// Lets the main hero leave the cinematic lock once the chase has ended.
					managerMainHero.allowHeroCinematicLock = false;
				}
			}
			
			if (eventStep == 4)
			{
				if (timerProgressStep == 0.0F)
				{
					// Step 5 has no handler, so the scene goes idle after the final sound.
					eventStep = 5;
					
					gameData.playSoundEffect(12);
				}
			}
		}
	}
}
