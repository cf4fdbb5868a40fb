/*
 * Drives a companion creature that a hero recruits through attemptJoinHero. Once recruited, it
 * follows that hero, hops, scans the shared enemy list on a timer and spawns attack prefabs toward
 * the chosen target. Update runs only while the game is unlocked. It first re-attaches to the
 * first non-flying hero among four slots if the followed hero is gone, then runs the AI unless the
 * beast is being ridden, and flips between two standby textures. LateUpdate pins the beast to the
 * hero for riding or flying carry after movement has run. Trigger callbacks set the swimming flag,
 * adjust vertical speed in water and quicksand, and parent the beast to moving platforms. Timers
 * drop by 30 per second of frame time, so a value of 30 lasts about one second.
 */
using UnityEngine;

public class managerFriendlyBeast : MonoBehaviour {
	Renderer spriteRenderer;
	public Texture2D[] list_tex2d;
	/// <summary>
	/// When true, attemptJoinHero skips the check that the hero's charClass equals
	/// activatingHeroJob.
	/// </summary>
	public bool recruitableByAnyHero;
	public bool chaseEnemy = true;
	public bool fixDirection;
	public bool attackUnderwater = true;
	/// <summary>
	/// Reloaded into timer_attempAttack after each enemy scan, so the default of 30 gives roughly
	/// one scan per second.
	/// </summary>
	public float attackRepeatDelay = 30f;
	public int activatingHeroJob = 1;
	
	
	public bool rotateAnimateInWater;
	public bool swimCapable;
	public bool animateStandby;
	/// <summary>
	/// Values 0 and 1 allow hopping and walking speed. Value 2 marks a pending attack that
	/// executeAttack consumes. Values 2 and 4 both block new enemy scans.
	/// </summary>
	public int status;
	public float maxAttackRange = 50f;
	/// <summary>
	/// Reset to 9999 before each scan, so any enemy that passes the range checks replaces it.
	/// </summary>
	public float nearestEnemyDistance = 9999f;
	public bool activated;
	public GameObject HeroToFollow;
	public GameObject nearestEnemy;
	public managerActor manager_actor;
	/// <summary>
	/// Selects per-type behaviour. Types 1, 2 and 4 choose attack shapes, and type 4 also changes
	/// speed in water. Types 3 and 5 are tracked in the hero's list_rideablesTriggered. Type 6
	/// turns on swipe direction control.
	/// </summary>
	public int beastType = 1;
	public float maxSpeed = 10;
	public bool rideable = false;
	public bool currentlyRiding;
	public bool flyingCarry = false;
	public bool currentlyFlyingCarry;
	/// <summary>
	/// Hero charClass that may mount or be carried; if the followed hero switches to another class,
	/// the ride ends.
	/// </summary>
	public int ridingClass = 7;
	public float timer_checkDistanceToHero = 2f;
	public float timer_attempAttack = 2f;
	/// <summary>
	/// While above zero, the scan and the attack are skipped. It is set to 15 in executeAttack and
	/// in performSwimming.
	/// </summary>
	public float timerHoldAttack;
	bool jumpTrigger = false;
	bool jumpToggle = false;
	bool swimming = false;
	managerGameData gameData;
	public float charHopMax = 14f;
	public float charJumpMax = 12f;
	public int attackPropertyFire, attackPropertyLightning, attackPropertySword, attackPropertyExplosive, attackPropertyArrow, attackPropertyHammer, attackPropertyTrident, attackPropertyLance, attackPropertyBite, attackPropertyLock, attackPropertyShield;
	public int charStrength = 1, attackStrength = 1, attackForce;
	managerActor heroActorManager;
	managerHero heroManager;
	bool giveChase = false;
	/// <summary>
	/// A nonzero timerStopFlying keeps performFlyingCarry running in LateUpdate. startingZ is the
	/// depth the beast returns to when a ride ends.
	/// </summary>
	float timerChangeAnimationFrame = 15f, startingZ, timerStopFlying;
	int animationFrame = 1;
	
	
	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		
		// The sprite lives on the actor's model object, so all texture swaps go through that
		// renderer.
		spriteRenderer = manager_actor.actorModel.GetComponent<Renderer>();
		manager_actor.lockFaceDirection = fixDirection;
		
		// Remembered so the beast can return to its own depth after riding one unit further in z
		// than the hero.
		startingZ = gameObject.transform.position.z;
		
	}
	
	void Update(){
		if (!manager_actor.gameData.gameLock){
			// Reacquiring a hero comes first, so the AI below works with a current HeroToFollow.
			attemptJoinNextHero();
			attemptRotateInWater();
			// Reapplied every frame, so a change to fixDirection takes effect at once.
			manager_actor.lockFaceDirection = fixDirection;
			// While riding, position is set in LateUpdate, so the AI must not steer.
			if (!currentlyRiding){
				performAI();
			}
			// Alternates frames 1 and 2 of list_tex2d roughly every half second: 15 units at 30
			// per second. Index 0 is used for the unrecruited look, so the array needs at least
			// three entries.
			if (animateStandby){
				if (activated && timerChangeAnimationFrame >0){
					timerChangeAnimationFrame -= 30f * Time.deltaTime;
					if (timerChangeAnimationFrame < 1f){
						timerChangeAnimationFrame = 15f;
						if (animationFrame == 1){
							animationFrame = 2;
							spriteRenderer.material.SetTexture("_MainTex", list_tex2d[animationFrame]);
						} else {
							animationFrame = 1;
							spriteRenderer.material.SetTexture("_MainTex", list_tex2d[animationFrame]);
						}
					}
				}
			}
		}
	}
	
	void attemptRotateInWater(){
		// Spins the model about z at 250 degrees per second while in water.
		if (rotateAnimateInWater && swimming){
			float rotSpeed = 250 * Time.deltaTime;
			manager_actor.actorModel.transform.Rotate(0f,0f,rotSpeed);
		}
	}
	
	/// <summary>
	/// Runs after all Update calls, so the beast uses the hero's position after the hero has moved
	/// this frame.
	/// </summary>
	void LateUpdate () {
		if (currentlyRiding){
			performRiding();
		}
		// performFlyingCarry refreshes the timer to 100 each frame while the hero keeps
		// ridingClass. The carry therefore runs out only after the class changes or the hero is
		// gone.
		if (timerStopFlying != 0){
			performFlyingCarry();
		}
		if (timerStopFlying > 0){
			timerStopFlying -= 30f * Time.deltaTime;
			if (timerStopFlying < 1f){
				timerStopFlying = 0;
				currentlyFlyingCarry = false;
				currentlyRiding = false;
				// Heroes of class 11 keep their riding and flying flags when the carry ends.
				if (heroManager && heroManager.charClass != 11){
					heroManager.currentlyRiding = false;
					heroManager.manager_actor.flying = false;
					heroManager.manager_actor.flyWithWingFlap = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Texture 0 shows the beast without a hero, and texture 1 shows it recruited and following.
	/// </summary>
	void updateSpriteTexture(){
		if (spriteRenderer != null && !gameData.gameLock){
			int textNum = 0;
			if (activated && HeroToFollow != null){
				textNum = 1;
			}
			Texture2D currentTexture = list_tex2d[textNum];
			spriteRenderer.material.SetTexture("_MainTex", currentTexture);
		}
	}
	
	/// <summary>
	/// Places the beast at the hero's position, one unit further in z, and copies the hero's
	/// facing. If the hero no longer has ridingClass, the ride ends and the beast returns to
	/// startingZ with an upward speed of 15.
	/// </summary>
	void performRiding(){
		if (HeroToFollow){
			heroManager.currentlyRiding = true;
			Vector3 newPosition = HeroToFollow.transform.position;
			newPosition.z = newPosition.z+1;
			manager_actor.faceDirection = heroActorManager.faceDirection;
			if (heroManager.charClass != ridingClass){
				newPosition.z = startingZ;
				currentlyRiding = false;
				heroManager.currentlyRiding = false;
				manager_actor.actualSpeedVert = 15f;
				manager_actor.speedVertCurrent = 15f;
				gameObject.transform.Translate(0f,10f,0f);
			}
			gameObject.transform.position = newPosition;
		}
	}
	
	/// <summary>
	/// Holds the beast 8 units above the hero and one unit further in z, and sets the hero's flying
	/// and wing-flap flags every frame.
	/// </summary>
	void performFlyingCarry(){
		if (HeroToFollow){
			heroManager.currentlyRiding = true;
			Vector3 newPosition = HeroToFollow.transform.position;
			newPosition.z = newPosition.z+1;
			newPosition.y = newPosition.y+8;
			manager_actor.faceDirection = heroActorManager.faceDirection;
			heroManager.manager_actor.flying = true;
			heroManager.manager_actor.flyWithWingFlap = true;
			if (heroManager.charClass == ridingClass){
				timerStopFlying = 100f;
			}
			if (heroManager.charClass != ridingClass){
				newPosition.z = startingZ;
			}
			gameObject.transform.position = newPosition;
		}
	}
	
	void performAI(){
		if (status == 2){ //attack
			// A pending attack freezes horizontal motion until executeAttack resets the status.
			manager_actor.speedHorzCurrent = 0;
		}
		if (activated){
			if (beastType == 6){
				gameData.enableSwipeControlDirection = true;
			}
			// The scan and the attack run only once the hold timer is exactly zero. A hold of 15
			// therefore spaces attacks by about half a second.
			if (timerHoldAttack == 0){
				attemptPerformAttack();
				executeAttack();
			}
			if (!swimming){
				attemptHop();
			}
			// Snapping to 0 below 1 is needed because the check above tests for exactly 0.
			if (timerHoldAttack > 0){
				timerHoldAttack -= 30f * Time.deltaTime;
				if (timerHoldAttack < 1f){
					timerHoldAttack = 0;
				}
			}
			if (HeroToFollow){
				if (HeroToFollow.gameObject != null){
					// Mounting needs the hero within 8 units, not already riding, and of
					// ridingClass; LateUpdate then takes over positioning.
					if (rideable && Vector3.Distance(gameObject.transform.position, HeroToFollow.gameObject.transform.position) < 8){
						if (!heroManager.currentlyRiding){
							if (heroManager.charClass == ridingClass){
								currentlyRiding = true;
							}
						}
					}
					// A carry starts only for a hero that is not already flying. Setting
					// timerStopFlying to 60 makes LateUpdate call performFlyingCarry.
					if (flyingCarry && Vector3.Distance(gameObject.transform.position, HeroToFollow.gameObject.transform.position) < 8){
						if (!heroManager.currentlyRiding){
							if (!heroManager.manager_actor.flying){
								if (heroManager.charClass == ridingClass){
									timerStopFlying = 60;
									currentlyFlyingCarry = true;
									heroManager.manager_actor.flying = true;
									heroManager.manager_actor.flyWithWingFlap = true;
								}
							}
						}
					}
					
					// The follow decision is re-evaluated every 15 timer units rather than every
					// frame, so the speed and facing set here persist between checks.
					timer_checkDistanceToHero -= 30f * gameData.deltaTime;
					if (timer_checkDistanceToHero < 1f){
						timer_checkDistanceToHero = 15f;
						if (!giveChase){
							// Vector2.Distance ignores z, so the depth offset does not count.
							float dist = Vector2.Distance(transform.position, HeroToFollow.transform.position);
							manager_actor.speedHorzCurrent = 0f;
							// Within 4 units the beast stands still. Beyond that it walks toward
							// the hero, but turns to face a nearby enemy inside maxAttackRange.
							if (dist > 4f){
								if (status == 0 || status == 1){ //stand/walk
									manager_actor.speedHorzCurrent = maxSpeed;
								}
								float heroYpos;
								if (gameObject.transform.position.x <= HeroToFollow.transform.position.x){
									manager_actor.faceDirection = 1;
								} else {
									manager_actor.faceDirection = 0;
								}
								if (nearestEnemy != null && nearestEnemyDistance < maxAttackRange){
									if (gameObject.transform.position.x <= nearestEnemy.transform.position.x){
										manager_actor.faceDirection = 1;
									} else {
										manager_actor.faceDirection = 0;
									}
								}
								// Example: with the hero at y 25 and the beast at y 12, the gap is
								// 13, which is over 10. The beast jumps with charJumpMax and gets
								// maxSpeed plus 10 horizontally.
								if (HeroToFollow.transform.position.y > (heroYpos = gameObject.transform.position.y) && HeroToFollow.transform.position.y - heroYpos > 10f){
									manager_actor.speedVertCurrent = charJumpMax;
									manager_actor.speedHorzCurrent = maxSpeed+10f;
								}
							}
						} else {
							// In chase mode the beast moves at maxSpeed and turns only to face the
							// nearest enemy.
							manager_actor.speedHorzCurrent = maxSpeed;
							if (nearestEnemy){
								if (gameObject.transform.position.x <= nearestEnemy.transform.position.x){
									manager_actor.faceDirection = 1;
								} else {
									manager_actor.faceDirection = 0;
								}
							}
						}
					}
				}
			}
			
			if (!HeroToFollow || HeroToFollow == null){
				manager_actor.speedHorzCurrent = 0f;
			}
			// Type 4 moves at 18 in water and 14 on land.
			if (beastType == 4){
				if (swimming){
					maxSpeed = 18;
				} else {
					maxSpeed = 14;
				}
			}
			// A chase starts when the target is farther than maxAttackRange but under 65 units,
			// and stops at 65 or more or when the target is gone. Example: with a range of 50, an
			// enemy at 60 starts a chase, while one at 40 leaves the flag unchanged.
			if (chaseEnemy){
				if (nearestEnemy && status != 2){
					if (nearestEnemyDistance < 65f){
						if (nearestEnemyDistance > maxAttackRange){
							giveChase = true;
						}
					} else {
						giveChase = false;
					}
					if (nearestEnemy.gameObject == null){
						nearestEnemy = null;
						giveChase = false;
					}
				}
				if (!nearestEnemy){
					giveChase = false;
				}
				if (nearestEnemy == null){
					giveChase = false;
				}
			}
			if (gameObject.transform.position.y < -20){ //fallen off map!
				Destroy(gameObject);
			}
			// Losing the hero deactivates the beast. attemptJoinNextHero only searches while
			// activated, so the beast must be recruited again.
			if (heroManager == null || !heroManager){
				activated = false;
				manager_actor.speedHorzCurrent = 0f;
			}
		}
	}
	
	/// <summary>
	/// When the followed hero has been destroyed or cleared, the beast takes the first of hero
	/// slots 1 to 4 that exists and is not flying. The joinedHero flag stops later slots from
	/// overriding an earlier pick. If no slot qualifies, the beast deactivates and stops.
	/// </summary>
	void attemptJoinNextHero(){
		if (activated){
			if (HeroToFollow == null || !HeroToFollow){
				bool joinedHero = false;
				if (gameData.manager_hero1){
					if (!joinedHero){
						if (!gameData.manager_hero1.manager_actor.flying){
							joinedHero = true;
							HeroToFollow = gameData.manager_hero1.gameObject;
							heroManager = HeroToFollow.gameObject.GetComponent(typeof(managerHero)) as managerHero;
							heroActorManager = HeroToFollow.gameObject.GetComponent(typeof(managerActor)) as managerActor;
						}
					}
				}
				
				if (gameData.manager_hero2){
					if (!joinedHero){
						if (!gameData.manager_hero2.manager_actor.flying){
							joinedHero = true;
							HeroToFollow = gameData.manager_hero2.gameObject;
							heroManager = HeroToFollow.gameObject.GetComponent(typeof(managerHero)) as managerHero;
							heroActorManager = HeroToFollow.gameObject.GetComponent(typeof(managerActor)) as managerActor;
						}
					}
				}
				
				if (gameData.manager_hero3){
					if (!joinedHero){
						if (!gameData.manager_hero3.manager_actor.flying){
							joinedHero = true;
							HeroToFollow = gameData.manager_hero3.gameObject;
							heroManager = HeroToFollow.gameObject.GetComponent(typeof(managerHero)) as managerHero;
							heroActorManager = HeroToFollow.gameObject.GetComponent(typeof(managerActor)) as managerActor;
						}
					}
				}
				
				if (gameData.manager_hero4){
					if (!joinedHero){
						if (!gameData.manager_hero4.manager_actor.flying){
							joinedHero = true;
							HeroToFollow = gameData.manager_hero4.gameObject;
							heroManager = HeroToFollow.gameObject.GetComponent(typeof(managerHero)) as managerHero;
							heroActorManager = HeroToFollow.gameObject.GetComponent(typeof(managerActor)) as managerActor;
						}
					}
				}
				
				if (!joinedHero){
					HeroToFollow = null;
					heroManager = null;
					heroActorManager = null;
					activated = false;
					manager_actor.speedHorzCurrent = 0f;
				}
				// Shows texture 1 with a new hero, or texture 0 after deactivation.
				updateSpriteTexture();
			}
		}
	}
	
	/// <summary>
	/// Recruiting needs the beast inactive, the hero not in status 2, and either a matching class
	/// or recruitableByAnyHero. A rideable beast of type 3 or 5 is refused when the hero's slot 0
	/// or 1 is already set, and a successful join sets that slot.
	/// </summary>
	public void attemptJoinHero(GameObject heroToJoin){
		if (!activated){
			heroManager = heroToJoin.gameObject.GetComponent(typeof(managerHero)) as managerHero;
			heroActorManager = heroToJoin.gameObject.GetComponent(typeof(managerActor)) as managerActor;
			if (heroManager.status != 2){
				if (heroManager.charClass == activatingHeroJob || recruitableByAnyHero){
					bool canActivate = true;
					if (rideable){
						if (beastType == 3 && heroManager.list_rideablesTriggered[0] == true){
							canActivate = false;
						}
						if (beastType == 5 && heroManager.list_rideablesTriggered[1] == true){
							canActivate = false;
						}
					}
					if (canActivate){
						if (beastType == 3){
							heroManager.list_rideablesTriggered[0] = true;
						}
						if (beastType == 5){
							heroManager.list_rideablesTriggered[1] = true;
						}
						gameData.playSoundEffect(27);
						GameObject effectObject;
						effectObject = Instantiate(Resources.Load("Gameplay/Effects/EffectFlash2")) as GameObject;
						effectObject.transform.position = gameObject.transform.position;
						// Offsets the flash 4 units up and 12 units back in z from the beast.
						effectObject.transform.Translate(0,4,-12);
						// Resets the jump flags on the AI's manager and forces an attack through
						// it.
						managerAIHero ai_manager = heroToJoin.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
						ai_manager.manager.jumpTrigger = false;
						ai_manager.manager.jumpExecuted = false;
						ai_manager.forcePerformAttack();
						HeroToFollow = heroToJoin;
						activated = true;
						updateSpriteTexture();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every attackRepeatDelay units, rescans gameData.list_enemies for the closest targettable
	/// enemy not in status 5. A candidate must be under 75 units away and within 22 units
	/// vertically, and the beast must be within 38 units horizontally of its hero. If the winner is
	/// inside maxAttackRange, status becomes 2, and executeAttack runs right after in performAI.
	/// </summary>
	void attemptPerformAttack(){
		if (status != 4 && status != 2){
			timer_attempAttack -= 30f * gameData.deltaTime;
			if (timer_attempAttack < 1f){
				timer_attempAttack = attackRepeatDelay;
				nearestEnemy = null;
				nearestEnemyDistance = 9999;
				foreach(GameObject obj in gameData.list_enemies){
					if (obj != null && obj){
						managerEnemy man_enemy = obj.GetComponent(typeof(managerEnemy)) as managerEnemy;
						if (man_enemy != null && HeroToFollow){
							if (man_enemy.targettable && man_enemy.status != 5){
								float enemyDist = Vector3.Distance(gameObject.transform.position, obj.transform.position);
								if (enemyDist < 75f){
									if (Mathf.Abs(gameObject.transform.position.y - obj.transform.position.y) < 22){
										if (Mathf.Abs(gameObject.transform.position.x - HeroToFollow.transform.position.x) < 38){
											// Using <= means a later enemy at the same distance
											// replaces an earlier one, and the beast turns to face
											// each new pick.
											if (Mathf.Abs(enemyDist) <= nearestEnemyDistance){
												nearestEnemyDistance = Mathf.Abs(enemyDist);
												nearestEnemy = obj;
												if (obj.transform.position.x <= gameObject.transform.position.x){
													manager_actor.faceDirection = 0;
												} else {
													manager_actor.faceDirection = 1;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (nearestEnemy != null){
					if (nearestEnemy && nearestEnemyDistance <= maxAttackRange){
						status = 2;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Turns a pending status 2 into an attack prefab 3 units ahead of the beast at z 0, copying
	/// strength and attack properties; beastType then shapes the attack.
	/// </summary>
	void executeAttack(){
		if (attackUnderwater && !swimming){
			timerHoldAttack = 15f;
			if (status == 2){
				status = 0;
			}
		}
		if (status == 2){
			manager_actor.timerResetAnimation = 15;
			GameObject objEffect;
			status = 0;
			objEffect = Instantiate(Resources.Load("Gameplay/Combat/Attack")) as GameObject;
			managerAttackZone managerEffect = objEffect.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
			managerAttackController controllerEffect = objEffect.GetComponent(typeof(managerAttackController)) as managerAttackController;
			managerEffect.attackDirection = manager_actor.faceDirection;
			Vector3 attackPosition = gameObject.transform.position;
			if (manager_actor.faceDirection == 0){
				attackPosition.x -= 3;
			} else
			if (manager_actor.faceDirection == 1){
				attackPosition.x += 3;
			}
			attackPosition.z = 0;
			managerEffect.attackOrientation = 0;
			managerEffect.attackStrength = charStrength;
			managerEffect.attackPropertyArrow = attackPropertyArrow;
			managerEffect.attackPropertyExplosive = attackPropertyExplosive;
			managerEffect.attackPropertyFire = attackPropertyFire;
			managerEffect.attackPropertyHammer = attackPropertyHammer;
			managerEffect.attackPropertyLightning = attackPropertyLightning;
			managerEffect.attackPropertySword = attackPropertySword ;
			managerEffect.attackPropertyTrident = attackPropertyTrident ;
			managerEffect.attackPropertyBite = attackPropertyBite;
			// Reads nearestEnemy, which the scan set when it chose status 2. Horizontal speed
			// starts at 80. A target more than 4 units above or below sets vertical speed to 16
			// and cuts horizontal speed to 60. Beyond 13 units the vertical speed becomes 24 and
			// the horizontal speed 30, with longer lifespans.
			if (beastType == 1){ // EPONA HORSE
				Vector3 dur = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0){
					dur.x = -80f;
				} if (manager_actor.faceDirection == 1){
					dur.x = 80f ;
				}
				controllerEffect.timerLifespan = 30;
				if (nearestEnemy.transform.position.y > gameObject.transform.position.y){
					float heightDiff = Mathf.Abs(nearestEnemy.transform.position.y-gameObject.transform.position.y);
					if (heightDiff > 4f){
						dur.y = 16f;
						dur.x = dur.x *0.75f;
						controllerEffect.timerLifespan = 35;
					}
					if (heightDiff > 13f){
						dur.y = 24f;
						dur.x = dur.x *0.5f;
						controllerEffect.timerLifespan = 45;
					}
				}
				if (nearestEnemy.transform.position.y < gameObject.transform.position.y){
					float heightDiff = Mathf.Abs(nearestEnemy.transform.position.y-gameObject.transform.position.y);
					if (heightDiff > 4f){
						dur.y = -16f;
						dur.x = dur.x *0.75f;
						controllerEffect.timerLifespan = 35;
					}
					if (heightDiff > 13f){
						dur.y = -24f;
						dur.x = dur.x *0.5f;
						controllerEffect.timerLifespan = 45;
					}
				}
				managerEffect.mirrorAnimate = true;
				controllerEffect.currentGravity = dur.y;
				controllerEffect.gravityMax = dur.y;
				attackPosition.y += 4;
				objEffect.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				controllerEffect.setTexture(gameData.list_playerAttackTextures[1]);
				managerEffect.attackHealth = 1;
				gameData.playSoundEffect(3);
				controllerEffect.movement = dur;
			}
			// Pulls the zone 2 units back, so it sits 1 unit ahead of the beast, with no movement
			// and a lifespan of 10.
			if (beastType == 2){ // SHIVER WOLF
				Vector3 dur = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0){
					attackPosition.x += 2f;
				} if (manager_actor.faceDirection == 1){
					attackPosition.x -= 2f;
				}
				managerEffect.attackHealth = 8;
				controllerEffect.timerLifespan = 10;
				controllerEffect.movement = dur;
			}
			// Doubles the zone's size and keeps the 3-unit offset.
			if (beastType == 4){ //Illumini tree
				objEffect.transform.localScale = new Vector3(2f,2f,2f);
				managerEffect.attackHealth = 8;
				controllerEffect.timerLifespan = 10;
			}
			
			objEffect.transform.position = attackPosition;
		}
	}
	
	
	void OnTriggerExit(Collider collision){
		// Leaving water ends swimming. Leaving a moving platform unparents the beast only when its
		// parent equals the platform's parent.
		if (collision.gameObject.tag == "Water"){
			swimming = false;
		}
		if (collision.gameObject.tag == "Movingplatform") {
			if (gameObject.transform.parent == collision.gameObject.transform.parent) {
				gameObject.transform.parent = null;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision){
	}
	
	/// <summary>
	/// A beast that cannot swim is pushed up at hop speed and turned to face direction 1. A swimmer
	/// moves toward the nearest enemy outside a 2-unit vertical band. With no enemy, it moves
	/// toward the hero, and follows the hero's height more firmly when more than 8 units away
	/// horizontally. A hop replaces the current speed only while the beast is falling.
	/// </summary>
	void performSwimming(){
		if (!swimCapable){
			manager_actor.speedVertCurrent = charHopMax;
			manager_actor.actualSpeedVert = charHopMax;
			manager_actor.faceDirection = 1;
		} else {
			if (nearestEnemy != null && nearestEnemy){
				if (gameObject.transform.position.y < nearestEnemy.transform.position.y - 2f){
					if (manager_actor.speedVertCurrent < 0f){
						manager_actor.speedVertCurrent = charHopMax;
					}
				} else
				if (gameObject.transform.position.y > nearestEnemy.transform.position.y + 2f){
					manager_actor.speedVertCurrent = -10f;
				}
			} else {
				if (gameObject.transform.position.y < HeroToFollow.transform.position.y - 2f){
					if (manager_actor.speedVertCurrent < 0f){
						manager_actor.speedVertCurrent = charHopMax;
					}
				}
				if (Mathf.Abs(gameObject.transform.position.x-HeroToFollow.transform.position.x) > 8){
					if (gameObject.transform.position.y < HeroToFollow.transform.position.y){
						manager_actor.speedVertCurrent = charJumpMax;
					} else
					if (gameObject.transform.position.y > HeroToFollow.transform.position.y + 2){
						manager_actor.speedVertCurrent = -10f;
					}
				}
			}
		}
		// Without attackUnderwater, attacks are held back for as long as the beast stays in water.
		if (!attackUnderwater){
			timerHoldAttack = 15f;
		}
	}
	
	void OnTriggerStay(Collider collision){
		// Water and quicksand affect only activated beasts. Types 1, 2 and 4 swim in water and
		// sink no faster than 2 in quicksand.
		if (activated){
			if (beastType == 1 || beastType == 2 || beastType == 4){
				
				
				if (collision.gameObject.tag == "Water"){
					swimming = true;
					performSwimming();
				}
				if (collision.gameObject.tag == "Quicksand"){
					if (!currentlyRiding){
						if (manager_actor.speedVertCurrent < -2f){
							manager_actor.speedVertCurrent = -2f;
						}
					}
				}
			}
			
			// Type 3 is bounced out of water at hop speed plus 2. In quicksand it is pushed up to
			// 4 whenever its vertical speed is below 1.
			if (beastType == 3){
				if (collision.gameObject.tag == "Water"){
					manager_actor.speedVertCurrent = charHopMax + 2f;
					manager_actor.speedHorzCurrent = maxSpeed;
				}
				if (collision.gameObject.tag == "Quicksand"){
					if (!currentlyRiding){
						if (manager_actor.speedVertCurrent < 1f){
							manager_actor.speedVertCurrent = 4f;
						}
					}
				}
			}
		}
		// Parents the beast to the platform's root only while it has no parent, so it moves with
		// the platform.
		if (gameObject.transform.parent == null && collision.gameObject.tag == "Movingplatform" && gameObject.transform.parent != collision.transform.root.transform) {
			gameObject.transform.parent = collision.transform.root.transform;
		}
	}
	
	/// <summary>
	/// While grounded in stand or walk status, the beast hops at charHopMax over and over, or jumps
	/// at charJumpMax once when jumpTrigger is set. Landing also clears the actor's jumpToggle.
	/// </summary>
	void attemptHop(){
		if (manager_actor.controller.isGrounded) {
			if (manager_actor.jumpToggle){
				manager_actor.jumpToggle = false;
			}
			if (status == 0 || status == 1){
				if (jumpTrigger){
					manager_actor.speedVertCurrent = charJumpMax;
					jumpTrigger = false;
					jumpToggle = true;
				} else {
					manager_actor.speedVertCurrent = charHopMax;
				}
			}
		}
	}

}
