/*
 * Runs an enemy's combat logic through fields on the sibling managerEnemy and managerActor:
 * activation tagging, damage from attack triggers, recoil knockback, counterattacks, hopping,
 * death and cleanup. Update tags the object Enemy while the actor is distance-activated and,
 * unless the game is locked, calls processAI, which acts only near the camera. Status 0 and 1 are
 * free states, 3 marks recoil after a hit and 5 marks death. Timers count down 30 units per second
 * and end once below 1.
 */
using UnityEngine; 
using System.Xml.XPath;
using System.Xml.Serialization;

public class managerAIEnemy : MonoBehaviour {

	public managerEnemy manager;	
	public managerActor manager_actor;
	private int rememberFaceDirection;

	// Use this for initialization
	void Start () {
		manager			= gameObject.GetComponent(typeof(managerEnemy)) as managerEnemy;
		manager_actor 	= gameObject.GetComponent(typeof(managerActor)) as managerActor;
	
	}		

	// Update is called once per frame
	void Update () {
		
		
		if(manager_actor.distanceActivated){		
			if(!manager_actor.gameData.gameLock){
				processAI();
			}
			// While inactive, only an Enemy tag is cleared and other tags are left as they are.
			if(gameObject.tag != "Enemy"){
				gameObject.tag = "Enemy";	
			}
		}else{
			if(gameObject.tag == "Enemy"){
				gameObject.tag = "Untagged";	
			}
		}
		
		
	}
	
	void processAI(){	
		
		bool distanceCheck = false;	
			
		// Acts only within 90 world units horizontally of the camera manager's object, unless the
		// enemy overrides the camera distance.
		if(Mathf.Abs(gameObject.transform.position.x - manager_actor.gameData.cameraManager.gameObject.transform.position.x) < 90){
			distanceCheck = true;	
		}
		
		if(manager.overrideCameraDistance){
			distanceCheck = true;				
		}
					

		if(distanceCheck){
		
			// Runs before the status 5 test, so a defeated enemy keeps spinning and counting
			// toward removal while the rest is skipped.
			performDefeatCheck();
					
			if(manager.status != 5){
				// A hit sets recoil to 8, which lasts about 0.23 seconds; when it ends, speed is
				// zeroed, status returns to 0 and the facing saved on the hit is restored.
				if(manager.timerDamageRecoil > 0){
					manager.timerDamageRecoil -= 30 * Time.deltaTime;
					if(manager.timerDamageRecoil < 1){
						manager.timerDamageRecoil = 0;
						manager_actor.speedHorzCurrent = 0;
						manager.status = 0;
						manager_actor.faceDirection = rememberFaceDirection;
					}
				}
				
				if(manager.status == 3){
					if(manager.damageFaceDirection == 0){
						// Knockback shrinks with the recoil timer: it is 56 at 8 and 28 at 4.
						// Damage direction 0 pushes positive and 1 pushes negative.
						manager_actor.speedHorzCurrent =   70 * ((manager.timerDamageRecoil / 10));
						manager_actor.actualSpeedHorz = 	manager_actor.speedHorzCurrent;
					}
					
					if(manager.damageFaceDirection == 1){
						manager_actor.speedHorzCurrent = -70 * ((manager.timerDamageRecoil / 10));
						manager_actor.actualSpeedHorz = 	manager_actor.speedHorzCurrent;
					}
				}
						

				// Counterattack timing runs before attemptMove, which consumes the charCounterMove
				// it sets; hopping is skipped for flying actors.
				attemptCounterAttack();

				if(manager_actor.flying == false){
					attemptHop();
				}				
				attemptMove();
			}
		
		}
		
	
	}
	
	
	void OnTriggerStay(Collider collision){
		// Unless overrideContactHeroAction is set, touching a Player object while more than 6
		// units above it bounces the enemy up at 16 (if not flying). It also sets recoil to 16
		// without changing status, which blocks hopping for about half a second and then resets
		// status to 0.
		if(collision.gameObject.tag == "Player" && collision.gameObject != gameObject){	
			if(!manager.overrideContactHeroAction){				
				
				if(gameObject.transform.position.y > collision.gameObject.transform.position.y){
					if(gameObject.transform.position.y - collision.gameObject.transform.position.y > 6){
						if(!manager_actor.flying){
							manager_actor.speedVertCurrent = 16;
						}
						manager.timerDamageRecoil = 16;
					}					
				}				
			}
			
		}
	}	
				
	void OnTriggerEnter(Collider collision){
		if(manager.status != 5){
		
			// Only trigger objects tagged Attack that carry a managerAttackZone can damage the
			// enemy.
			if(collision.gameObject.tag == "Attack"){			
					
				managerAttackZone currentAttack = 	collision.gameObject.GetComponent(typeof(managerAttackZone)) 	as 	managerAttackZone;		
				
				if(currentAttack != null){
					attemptTakeDamage(currentAttack);	
				}
				
			}		
		}
	}	
		
	 void  OnControllerColliderHit ( ControllerColliderHit collision  ){
		
	}
	public void attemptPerformContactAttack(managerAIHero heroAI){
		
		if(manager.status != 5){		
			// Direction is 0 when the enemy is at or beyond the hero's x, else 1, and is passed to
			// the hero's receiveDamage with the enemy's strength.
			int direction = 1;
			if(gameObject.transform.position.x >= heroAI.gameObject.transform.position.x){
				direction = 0;
			}
			heroAI.receiveDamage(1,	manager.charStrength, 1, direction);
		}
	}
	
	void attemptTakeDamage(managerAttackZone currentAttack){
		
		if(manager.status != 5){		
			
			// Any attack with a positive property time slows this actor to time scale 0.2 and sets
			// its reset timer to 200.
			if(currentAttack.attackPropertyTime > 0){
				manager_actor.timeScale = 0.2f;
				manager_actor.timerResetTimeScale = 200;
			}
			
			if(currentAttack.attackHealth > 0){
				currentAttack.attackHealth--;	
			}		
		
			int previousHP = manager.enemyHP;
			// Damage is the sum over twelve element pairs of defense times attack property times
			// strength. For example, fire defense 1 and attack fire 2 at strength 3 remove 6 HP
			// while all other pairs add 0.
			manager.enemyHP	-= manager.defensePropertyArrow 		* currentAttack.attackPropertyArrow 		* currentAttack.attackStrength;
			
			manager.enemyHP	-= manager.defensePropertyExplosive 	* currentAttack.attackPropertyExplosive 	* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyFire 			* currentAttack.attackPropertyFire 			* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyHammer 		* currentAttack.attackPropertyHammer 		* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyLightning 	* currentAttack.attackPropertyLightning 	* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertySword 		* currentAttack.attackPropertySword 		* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyTrident 		* currentAttack.attackPropertyTrident 		* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyLance 		* currentAttack.attackPropertyLance 		* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyBite 			* currentAttack.attackPropertyBite 			* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyWater 		* currentAttack.attackPropertyWater 		* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyRock 			* currentAttack.attackPropertyRock 			* currentAttack.attackStrength;
			manager.enemyHP	-= manager.defensePropertyEnergy 		* currentAttack.attackPropertyEnergy 		* currentAttack.attackStrength;
			
			manager.damageDirection = currentAttack.attackDirection;

			
			// An unchanged HP counts as a block: it raises counterattack buildup and shows block
			// effects with sound 7 instead of entering recoil.
			if(previousHP == manager.enemyHP){
				manager.charCounterattackBuildup++;
				GameObject klang = Instantiate(Resources.Load("Gameplay/Effects/EffectKlang")) 	as GameObject;
				klang.transform.position = 			gameObject.transform.position;		
				klang.transform.Translate(new Vector3(0,6,-4));
				
				GameObject block = Instantiate(Resources.Load("Gameplay/Effects/EffectBlock")) 	as GameObject;
				block.transform.position = 			gameObject.transform.position;		
				block.transform.Translate(new Vector3(0,0,-2));

				manager_actor.gameData.playSoundEffect(7);
			}else{
				
				GameObject pow = Instantiate(Resources.Load("Gameplay/Effects/EffectPow")) 		as GameObject;
				pow.transform.position = 			gameObject.transform.position;		
				pow.transform.Translate(new Vector3(0,6,-4));
				
				GameObject star = Instantiate(Resources.Load("Gameplay/Effects/EffectStar")) 	as GameObject;
				star.transform.position = 			gameObject.transform.position;		
				star.transform.Translate(new Vector3(0,0,-2));
							
			 
				// Saved so the Update recoil countdown can restore the facing once recoil ends; a hit
				// during recoil keeps the facing saved before it.
				if(manager.status != 3){
					rememberFaceDirection = manager_actor.faceDirection;
				}
				// A damaging hit enters recoil for 8 units with knockback from the attack
				// direction, and the enemy faces 0 until recoil ends.
				manager.status = 	3;
				manager.timerDamageRecoil = 8;
				manager.damageFaceDirection = currentAttack.attackDirection;			
				
				manager_actor.faceDirection = 0;
				
				manager_actor.gameData.playSoundEffect(15);
			}
		}
	}
	void attemptCounterAttack(){
				
		// Tolerance -1 disables counterattacks. With tolerance 2, the third block arms an 8-unit
		// wait and clears the buildup.
		if(manager.charCounterattackBuildup > manager.charCounterattackTolerance && manager.charCounterattackTolerance != -1){
			manager_actor.timerWaitPerformAttack = 8;
			manager.charCounterattackBuildup = 0;
		}		
		
		// The wait counts only while status is 0 or 1, lasting about 0.23 seconds, then hands 20
		// units of movement to attemptMove.
		if(manager_actor.timerWaitPerformAttack > 0){
			if(manager.status == 0 || manager.status == 1){
				manager_actor.timerWaitPerformAttack -= (30 * manager_actor.gameData.deltaTime);
				if(manager_actor.timerWaitPerformAttack < 1){
					manager_actor.timerWaitPerformAttack = 0;
					
					manager.charCounterMove = 20;
				}
			}			
		}		
	}
	
	void attemptMove(){
		
		if(manager.status == 0 || manager.status == 1){		
			// Charges at speed 10 along the facing, positive for face 0 and negative for face 1;
			// 20 units last about 0.63 seconds before speed is zeroed.
			if(manager.charCounterMove > 1){
				
				if(manager_actor.faceDirection == 0){
					manager_actor.speedHorzCurrent = 10;
				}else if(manager_actor.faceDirection == 1){
					manager_actor.speedHorzCurrent = -10;
				}						
				
				manager.charCounterMove -= 30 * manager_actor.gameData.deltaTime;
				if(manager.charCounterMove <= 1){
					manager.charCounterMove = 0;
					manager_actor.speedHorzCurrent = 0;
				}
			}		
		}	
	}
	
	void attemptHop(){
		
		// Needs ground contact and no recoil time. On each such frame jumpToggle is cleared; then
		// either a pending jumpTrigger is consumed for a charJumpMax jump that sets jumpToggle
		// again, or a charHopMax hop is given.
		if(manager_actor.controller.isGrounded == true && manager.timerDamageRecoil == 0){
			
			
			if(manager_actor.jumpToggle == true){
				manager_actor.jumpToggle = false;	
			}
			
			if(manager.status == 0 || manager.status == 1){
				
				if(manager.jumpTrigger == true){					
					manager_actor.speedVertCurrent = manager.charJumpMax;
					
					manager.jumpTrigger = false;
					manager_actor.jumpToggle = true;
				}else{
					if(!manager_actor.flying){
						manager_actor.speedVertCurrent = manager.charHopMax;
					}
				}
			}					
		}		
	}
	
	void performDefeatCheck(){
		
		// HP below 1 starts death. A dead enemy then spins about z at 400 degrees per second, with
		// the sign set by damage direction, until its destroy timer drops below 1.
		if(manager.enemyHP < 1){
			performDeath();	
		}
		
		if(manager.status == 5){
			if(manager.damageDirection == 0){
				gameObject.transform.Rotate(0,0,400 * Time.deltaTime );
			}
			if(manager.damageDirection == 1){
				gameObject.transform.Rotate(0,0,-400 * Time.deltaTime );
			}
			
			if(manager.timerDestroyFromDeath > 0){
				manager.timerDestroyFromDeath -= 30 * Time.deltaTime;
				if(manager.timerDestroyFromDeath < 1){					
					createDeathAnimation();
				}
			}
		}
	}	

	/// <summary>
	/// The status 5 guard makes this run once. It collapses the controller and shifts its centre 15
	/// along z, makes the collider a trigger, flings the enemy with horizontal speed 18 and
	/// vertical deathPushForce, and locks its facing to the damage direction.
	/// </summary>
	void performDeath(){
		
		if(manager.status != 5){
			
			manager_actor.controller.radius = 0;
			manager_actor.controller.height = 0;	
			
			Vector3 controllerCenter		= manager_actor.controller.center;
			controllerCenter.z += 15;
			manager_actor.controller.center = controllerCenter;	
			
			manager_actor.gameData.playSoundEffect(17);
	
			manager.status = 			5;
			manager_actor.faceDirection = manager.damageDirection;
			
			manager_actor.speedHorzCurrent = 18;
			manager_actor.actualSpeedHorz = manager_actor.speedHorzCurrent;
			manager_actor.lockFaceDirection = 	true;	
			
			manager_actor.speedVertCurrent = manager.deathPushForce;
			manager_actor.actualSpeedVert = manager_actor.speedVertCurrent;			
			
			Collider collider8 = gameObject.GetComponent(typeof(Collider)) as Collider;			
			manager_actor.controller.radius = 0;
			manager_actor.controller.height = 0;
			collider8.isTrigger = true;
		}
	}
	
	/// <summary>
	/// Spawns four scratchout effects and one candy effect at fixed offsets from the enemy, then
	/// destroys the enemy object.
	/// </summary>
	void createDeathAnimation(){
		
		GameObject animeScratchout1	= Instantiate(Resources.Load("Gameplay/Effects/EffectScratchout")) 	as GameObject;
		animeScratchout1.transform.position = 			gameObject.transform.position;	
		animeScratchout1.transform.Translate(new Vector3(0,3,-1));
		
		GameObject animeScratchout2	= Instantiate(Resources.Load("Gameplay/Effects/EffectScratchout")) 	as GameObject;
		animeScratchout2.transform.position = 			gameObject.transform.position;	
		animeScratchout2.transform.Translate(new Vector3(0,3,-1));
			
		GameObject animeScratchout3	= Instantiate(Resources.Load("Gameplay/Effects/EffectScratchout")) 	as GameObject;
		animeScratchout3.transform.position = 			gameObject.transform.position;	
		animeScratchout3.transform.Translate(new Vector3(0,3,-1));
		
		GameObject animeScratchout4	= Instantiate(Resources.Load("Gameplay/Effects/EffectScratchout")) 	as GameObject;
		animeScratchout4.transform.position = 			gameObject.transform.position;	
		animeScratchout4.transform.Translate(new Vector3(0,3,-1));
		
		GameObject animeDefeatCandy	= Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatCandy")) 	as GameObject;
		animeDefeatCandy.transform.position = 			gameObject.transform.position;		
		animeDefeatCandy.transform.Translate(new Vector3(0,3,9));
		
		GameObject.Destroy(gameObject);
	}
}
