/*
 * Drives one AI-controlled hero each frame. It counts down timers held on the sibling managerHero
 * and managerActor components, picks a target from gameData.list_enemies, chooses between walking,
 * attacking and hopping, spawns class-specific attack objects and reacts to trigger volumes. Start
 * caches both components and gameData and applies the starting class, and every other method
 * depends on those references. Update is the main pipeline, and LateUpdate then re-zeroes
 * horizontal speed while hop or action-wait timers run. The managerHero status codes steer it: 2
 * is set on attack, 3 by receiveDamage, 4 during a class change and 5 on death.
 */
using UnityEngine;

/// <summary>
/// Timers on this class and its components count in frames of a 30-per-second clock: each one
/// subtracts 30 * deltaTime, so a value of 30 lasts about one second.
/// </summary>
public class managerAIHero : MonoBehaviour {
	public managerHero manager;
	public managerActor manager_actor;
	/// <summary>
	/// The first target scan happens once this drains below 1, about a third of a second after
	/// spawning; getNearestEnemy then reloads it to between 9 and 12.
	/// </summary>
	private float timerGetNearestEnemy = 10;
	/// <summary>
	/// Cycles down from 8 in OnTriggerStay; the facing realignment there runs only on the pass
	/// where it has just been reset to exactly 8.
	/// </summary>
	private float timerCheckOtherHeroDirection = 8;
	/// <summary>
	/// While above 0, and not changing class, Update blocks new attacks and pins timerDelayHop at
	/// 7; reaching 0 returns status to 0. executeAttack sets it per class, for example 25 by
	/// default and 90 for class 8.
	/// </summary>
	private float timerAttackRecoil;
	private managerGameData gameData;
	/// <summary>
	/// Degrees turned so far in the class-change spin of actorModel; the spin ends once this passes
	/// 355.
	/// </summary>
	private float rotationXCounter;
	/// <summary>
	/// Set when the hero drifts more than 40 units from the camera target and cleared within 15;
	/// while it is true, getNearestEnemy rejects every enemy.
	/// </summary>
	private bool triggerFollowMainHero;
	/// <summary>
	/// Facing saved by receiveDamage and restored when timerDamageRecoil runs out, because
	/// knockback overwrites faceDirection.
	/// </summary>
	private int recordFaceDirection;
	/// <summary>
	/// Stall counter in frame units; preventStuckDirection acts once it passes 30, which is about
	/// one second of near-zero horizontal movement.
	/// </summary>
	private float timecountStuck;
	private float previousX;
	
	//if a hero is within a certain distance of nearest enemy, attack range can extend
	private float extraRange;
	
	/// <summary>
	/// When true, gameData.cinematicLock freezes this hero's horizontal and vertical speed and
	/// skips the whole movement block of Update.
	/// </summary>
	public bool allowHeroCinematicLock;
	/// <summary>
	/// When true, Update skips stayNearAllies, so this hero does not regroup with the camera
	/// target.
	/// </summary>
	public bool dontFollowMainHero;
	
	// Use this for initialization
	void Start () {
		// Both components must be on the same GameObject; the methods here dereference manager and
		// manager_actor without null checks.
		manager = gameObject.GetComponent(typeof(managerHero)) as managerHero;
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		gameData = managerGameData.Instance;
		// Applies stats for whatever class managerHero already holds; resetClassStats runs inside,
		// so every attack flag starts cleared.
		setHeroClass(manager.charClass);
		
		// Seeds the stall detector so its first comparison measures real movement.
		previousX = gameObject.transform.position.x;
	}
	
	//this is meant to prevent a hero getting stuck on a wall
	void preventStuckDirection() {
		// Checks only while the hero is free to move, not attacking (2) or knocked back (3), and
		// has no target, because standing still is expected in those cases.
		if (manager.timerHoldMovement == 0 && manager.status != 2 && manager.status != 3 && manager.nearestEnemy == null) {
			float currentX = gameObject.transform.position.x;
			
			//if claculated distance of previous x and current x since last frame less than certain amount, this hero is likely stuck on an obstacle
			if (Mathf.Abs(previousX - currentX) < 0.1f) {
				timecountStuck += 30 * Time.deltaTime;
				previousX = currentX;
			}
			else {
				previousX = currentX;
				timecountStuck = 0;
			}
			
			// Past 30, roughly one second stalled, the hero takes the camera target's facing if
			// that object carries this AI; otherwise it faces right (1).
			if (timecountStuck > 30) {
				Debug.Log("CHANGE NOW!");
				manager_actor.faceDirection = 1;
				timecountStuck = 0;
				
				//once it detects the main hero, it changes face direction to match the main hero
				managerAIHero manager_heroAI = gameData.cameraManager.targetObject.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
				if (manager_heroAI) {
					manager_actor.faceDirection = manager_heroAI.manager_actor.faceDirection;
				}
				else {
					manager_actor.faceDirection = 1;
				}
				
			}
		}
	}
	
	void performWyverniteHealthDecrease() {
		// Runs only while the timer is already positive. Each time it drains below 1 it reloads to
		// 260 and costs one health point, so the hero loses about one point every 8.7 seconds (260
		// / 30).
		if (manager.timerWyverniteArmorEatsHealth > 0) {
			manager.timerWyverniteArmorEatsHealth -= 30 * Time.deltaTime;
			if (manager.timerWyverniteArmorEatsHealth < 1) {
				manager.timerWyverniteArmorEatsHealth = 260;
				// Health at 0 or below is not pushed further down here; death itself is handled by
				// checkHealthStatus in Update.
				if (manager.charHealthCurrent > 0) {
					manager.charHealthCurrent -= 1;
					GameObject soundEffect = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectStar"));
					soundEffect.transform.position = gameObject.transform.position;
					soundEffect.transform.Translate(new Vector3(0,0,-2));
					manager_actor.gameData.playSoundEffect(15);
				}
			}	
		}
	}
	
	/// <summary>
	/// Runs after every Update, so its speed zeroing overrides anything Update set this frame.
	/// </summary>
	void LateUpdate () {
		// Holds the hero in place during timerDelayHop. Together the two checks keep speed only
		// when status is 3 and timerDamageRecoil is still running, so knockback can still slide
		// the hero.
		if (manager.timerDelayHop > 0) {
			if (manager.timerDamageRecoil == 0) {
				manager_actor.speedHorzCurrent = 0;
				manager_actor.actualSpeedHorz = manager_actor.speedHorzCurrent;
			}
			if (manager.status != 3) {
				manager_actor.speedHorzCurrent = 0;
				manager_actor.actualSpeedHorz = manager_actor.speedHorzCurrent;
			}
			manager.timerDelayHop -= 30 * Time.deltaTime;
			// Snaps to 0 once it falls under 1, so checks elsewhere can test for exactly 0.
			if (manager.timerDelayHop < 1) {
				manager.timerDelayHop = 0;
			}
		}
		
		// Zeroes speedHorzCurrent but not actualSpeedHorz. While this timer is above 0, Update
		// also skips target scans, attack checks and hops.
		if (manager.timerActionWait > 0) {
			manager_actor.speedHorzCurrent = 0;
			manager.timerActionWait -= 30 * Time.deltaTime;
			if (manager.timerActionWait < 1) {
				manager.timerActionWait = 0;
			}
		}
	}
	
	/// <summary>
	/// Freezes hopping, movement and wing flaps for 50 frame units, about 1.7 seconds. Horizontal
	/// speed is cut only when the hero is idle or walking, so attacks and knockback keep their own
	/// motion.
	/// </summary>
	public void ForceHeroWait() {
		manager.timerDelayHop = 50;
		manager.timerHoldMovement = 50;
		manager_actor.timePreventWingFlap= 50;
		if (manager.status == 0 || manager.status == 1) {
			manager_actor.speedHorzCurrent = 0;
		}
	}
	
	void FixedUpdate () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// OnTriggerEnter parents the hero to a Movingplatform root; while the hero is parented,
		// the hop delay is cleared every frame.
		if (gameObject.transform.parent != null) {
			manager.timerDelayHop = 0;
		}
		bool performMovementUpdate = true;
		if (allowHeroCinematicLock && gameData.cinematicLock) {
			manager_actor.speedHorzCurrent = 0;
			manager_actor.speedVertCurrent = 0;
			performMovementUpdate = false;
		}
		// gameLock stops every timer and decision inside this block; the status-2 cleanup, the
		// follow logic and the speed locks after it still run.
		if (!manager_actor.gameData.gameLock) {
			if (performMovementUpdate) {
				
				// Sets the idle or falling sprite first. Later steps such as
				// performChangeAnimation, riding, spikes and swimming may overwrite
				// currentSpriteSet in the same frame.
				setWalkingAnimation();
				
				// forceMoveDirection pushes the hero right when positive and left when negative,
				// clearing the hold and hop delays. Beyond ±40 the target is also dropped, and
				// getNearestEnemy skips scanning at those values, so 50 makes the hero march right
				// ignoring enemies. This is not applied while attacking.
				if (manager.status != 2) {
					if (gameData.forceMoveDirection > 0) {
						manager.timerHoldMovement = 0;
						manager.timerDelayHop = 0;
						manager_actor.faceDirection = 1;
						if (gameData.forceMoveDirection > 40) {
							manager.nearestEnemy = null;
						}
					}
					if (gameData.forceMoveDirection < 0) {
						manager_actor.faceDirection = 0;
						manager.timerHoldMovement = 0;
						manager.timerDelayHop = 0;
						if (gameData.forceMoveDirection < -40) {
							manager.nearestEnemy = null;
						}
					}
				}
				
				// Class 11 loses health over time through timerWyverniteArmorEatsHealth.
				if (manager.charClass == 11) {
					performWyverniteHealthDecrease();
				}
				
				// Cycles from 8 toward 0.5 and back to 8, which takes about a quarter second.
				// OnTriggerStay handles hero-to-hero contact only when the value is exactly 8, so
				// that check runs once per cycle.
				if (manager.timerDelayCheckHeroContact > 0) {
					manager.timerDelayCheckHeroContact -= 30 * gameData.deltaTime;
					if (manager.timerDelayCheckHeroContact < 0.5f) {
						manager.timerDelayCheckHeroContact = 8;
					}
				}
				
				if (manager.timerDelayTouchEffect > 0) {
					manager.timerDelayTouchEffect -= 30 * gameData.deltaTime;
					if (manager.timerDelayTouchEffect < 1) {
						manager.timerDelayTouchEffect = 0;
					}
				}
				
				if (manager.timerHoldMovement > 0) {
					manager.timerHoldMovement -= 30 * gameData.deltaTime;
					if (manager.timerHoldMovement < 1) {
						manager.timerHoldMovement = 0;
					}
				}
				if (manager_actor.timerResetAnimation > 0) {
					manager_actor.timerResetAnimation -= 30 * gameData.deltaTime;
					if (manager_actor.timerResetAnimation < 1) {
						manager_actor.timerResetAnimation = 0;
					}
				}
				
				// Set to 25 when OnTriggerStay realigns facing, then drained to 0 here.
				if (manager.overrideFollowMovementSign > 0) {
					manager.overrideFollowMovementSign -= 30 * gameData.deltaTime;
					if (manager.overrideFollowMovementSign < 1) {
						manager.overrideFollowMovementSign = 0;
					}
				}
				
				if (manager.status == 0 && manager.swimming == false) {
					setWalkingAnimation();
				}
				// Everything below is skipped once the hero is dead (status 5). checkHealthStatus
				// may switch to 5 and call Destroy, but Unity removes the object only at the end
				// of the frame, so the remaining steps of this pass still run.
				if (manager.status != 5) {
					checkHealthStatus();				
					
					// Knockback state: it drops the target and the follow flag, and sets speed
					// from the recoil timer. A timer of 10 gives 70 and 5 gives 35, so the push
					// fades as the timer drains. Only directions 0 and 1 are handled.
					if (manager.status == 3) {
						triggerFollowMainHero = false;
						manager.timerSpeedDash = 0;
						manager.nearestEnemy = null;
						manager.nearestEnemyDistance = 9999;
						timerGetNearestEnemy = 10;
						
						if (manager.damageFaceDirection == 0) {
							manager_actor.faceDirection = manager.damageFaceDirection;
							manager_actor.speedHorzCurrent = 70 * (manager.timerDamageRecoil / 10);
						}
						if (manager.damageFaceDirection == 1) {
							manager_actor.faceDirection = manager.damageFaceDirection;
							manager_actor.speedHorzCurrent = 70 * (manager.timerDamageRecoil / 10);
						}
					}
					
					
					// Pinning timerDelayHop at 7 keeps LateUpdate zeroing speed and blocks hops
					// until the recoil ends. Status then returns to 0 and the delay drains over
					// about a quarter second.
					if (timerAttackRecoil > 0 && manager.status != 4) {
						manager.timerDelayHop = 7;
						timerAttackRecoil -= 30 * gameData.deltaTime;
						if (timerAttackRecoil < 1) {
							timerAttackRecoil = 0;
							manager.status = 0;
						}
					}
					
					// The end of knockback restores the facing saved before the hit and unlocks
					// it.
					if (manager.timerDamageRecoil > 0) {
						manager.timerDamageRecoil -= 30 * gameData.deltaTime;
						if (manager.timerDamageRecoil < 1) {
							manager.timerDamageRecoil = 0;
							manager_actor.speedHorzCurrent = 0;
							manager.status = 0;
							manager_actor.lockFaceDirection = false;
							manager_actor.faceDirection = recordFaceDirection;
						}
					}
					
					// Set to 60 by receiveDamage, which ignores hits until this reaches exactly 0,
					// about two seconds later.
					if (manager.timerInvincible > 0) {
						manager.timerInvincible -= 30 * gameData.deltaTime;
						if (manager.timerInvincible < 1) {
							manager.timerInvincible = 0;
						}
					}
					
					
					
					// Runs the class-change spin, the class 11 flight tweaks and the spike-jump
					// cooldown before the sprite overrides below, so those overrides take
					// precedence.
					performChangeAnimation();
					
					if (manager.currentlyRiding && !manager_actor.flying) {
						manager_actor.currentSpriteSet = 3;
					}
					if (manager.touchingSpikes && manager.charClass == 7) {
						manager_actor.currentSpriteSet = 2;
					}
					if (manager.swimming && !manager_actor.flying) {
						if (manager.charClass == 2) {
							manager_actor.currentSpriteSet = 2;
						}
						// Water cancels any pending platform jump, so attemptHop does not launch
						// one while the hero swims.
						manager.jumpExecuted = false;
						manager.jumpTrigger = false;
						manager_actor.jumpToggle = false;
					}
					
					// While the dash runs, class 4 shows sprite set 2; when it expires, the
					// walking sprite returns.
					if (manager.timerSpeedDash > 0) {
						manager.timerSpeedDash -= 30 * Time.deltaTime;
						if (manager.charClass == 4) {
							manager_actor.currentSpriteSet = 2;
						}
						if (manager.timerSpeedDash < 1) {
							setWalkingAnimation();
							manager.timerSpeedDash = 0;
						}
					}
					
					// Target scans pause while attacking, changing class, waiting on a platform
					// jump or during timerActionWait, so the current target stays fixed.
					if (manager.status != 2 && manager.status != 4 && manager.jumpTrigger == false && manager.timerActionWait == 0) {
						getNearestEnemy();
					}
					
					// Swimming runs in every non-dead frame whatever the attack state, so buoyancy
					// and sink caps apply even during knockback.
					attemptSwim();
					
					// Order matters: attemptPerformAttack may switch status to 2, executeAttack
					// then spawns the attack in the same frame and sets timerAttackRecoil, and
					// attemptHop is skipped because status is now 2.
					if (timerAttackRecoil == 0 && manager.status != 3 && manager.status != 4) {
						if (manager.timerActionWait == 0) {
							attemptPerformAttack();
						}
						
						executeAttack();
						
						if (manager.status != 2 && manager.timerDelayHop == 0 && manager.timerActionWait == 0) {
							attemptHop();
						}
					}
					// While a platform jump is airborne (jumpToggle), horizontal speed is forced
					// every frame. The default is charSpeedMax + 5, which is 16 with the base 11.
					// Class 6 uses 12, or 17 for a long jump and 9 for a short one. A long jump
					// adds 3, so class 6 long gives 20, and long plus short gives 12.
					if (manager_actor.jumpToggle && manager.status != 3 && manager.status != 4) {
						manager_actor.speedHorzCurrent = manager.charSpeedMax + 5;
						if (manager.charClass == 6) {
							if (manager.enforceLongJump) {
								manager_actor.speedHorzCurrent = 17;
								if (manager.enforceShortJump) {
									manager_actor.speedHorzCurrent = 9;
								}
							}
							else {
								manager_actor.speedHorzCurrent = 12;
								if (manager.enforceShortJump) {
									manager_actor.speedHorzCurrent = 9;
								}
							}
						}
						if (manager.enforceLongJump) {
							manager_actor.speedHorzCurrent += 3;
						}
					}
				}
			}
		}
		// Outside the gameLock block, an attacking hero always stands still. The attack sprite
		// (set 1) stays while timerResetAnimation runs, which executeAttack sets to 15.
		if (manager.status == 2) {
			manager.timerSpeedDash = 0;
			manager_actor.speedHorzCurrent = 0;
			if (manager_actor.timerResetAnimation > 0) {
				manager_actor.currentSpriteSet = 1;
			}
			else {
				setWalkingAnimation();
			}
		}
		
		if (!dontFollowMainHero) {
			stayNearAllies();
		}
		// These two locks are applied last so that no earlier speed assignment in Update,
		// including following, can move a held or locked hero.
		if (manager.timerHoldMovement > 0) {
			manager_actor.speedHorzCurrent = 0;
		}
		if (manager.movementLock) {
			manager_actor.speedHorzCurrent = 0;
		}
	}
	
	void setWalkingAnimation() {
		// While the spike-jump timer runs, the normal sprite choice is skipped and only class 7
		// gets set 2.
		if (manager.timerStopSpikejumping == 0) {
			bool falling = false;
			// Shows the falling sprite (set 4) in three cases: dropping faster than 5 with
			// horizontal speed above 2, any descent with that speed for class 4, or whenever
			// flying.
			if (manager_actor.actualSpeedVert < -5 && manager_actor.actualSpeedHorz > 2) {
				falling = true;
			}
			if (manager_actor.actualSpeedVert < 0 && manager_actor.actualSpeedHorz > 2 && manager.charClass == 4) {
				falling = true;
			}
			if (manager_actor.flying) {
				falling = true;
			}
			
			if (falling) {
				manager_actor.currentSpriteSet = 4;
			}
			else {
				manager_actor.currentSpriteSet = 0;
			}
			
			//the hero doesn't use hop when changing direction suddenly, so we need to disable the current running animation when 
			//doing so
			if (manager.timerDelayHop > 0  || manager.timerDelayTouchEffect > 0 || manager.timerActionWait > 0 || manager.timerHoldMovement > 0 ) {
				manager_actor.currentSpriteSet = 0;
			}
			
			// Knockback always shows set 4, overriding the wait checks above.
			if (manager.timerDamageRecoil > 0) {
				manager_actor.currentSpriteSet = 4;
			}
		}
		else {
			if (manager.charClass == 7) {
				manager_actor.currentSpriteSet = 2;
			}
		}
	}
	
	public void stayNearAllies() {
		// The camera's target is treated as the main hero, and the camera target itself does not
		// follow anyone.
		GameObject mainhero = gameData.cameraManager.targetObject;
		if (mainhero != null && mainhero && mainhero != gameObject) {
			float currentX = gameObject.transform.position.x;
			float mainX = mainhero.transform.position.x;
			
			// The follow has hysteresis: it starts when the heroes are more than 40 apart and
			// stops under 15. At x=0 with the main hero at 50, this hero faces right and runs at
			// 20 until it passes x=35. A pending or active jump blocks starting.
			if (Mathf.Abs(currentX - mainX) > 40 && !manager.jumpTrigger && !manager.jumpExecuted) {
				triggerFollowMainHero = true;
				// Dropping the target leaves attemptPerformAttack nothing to act on while the hero
				// regroups.
				manager.nearestEnemy = null;
				manager.nearestEnemyDistance = 9999;
				
				if (dontFollowMainHero) {
					triggerFollowMainHero = false;
				}

				if (currentX < mainX) {
					manager_actor.faceDirection = 1;
				}
				if (currentX > mainX) {
					manager_actor.faceDirection = 0;
				}
			}
			
			// Speed 20 is re-applied every frame while following, but the hold and movement locks
			// at the end of Update still override it.
			if (triggerFollowMainHero && manager.timerDelayHop == 0 && !manager.overrideFollowMainHero && !manager.jumpTrigger) {
				manager_actor.speedHorzCurrent = 20;
			}
			
			if (triggerFollowMainHero && Mathf.Abs(currentX-mainX) < 15) {
				triggerFollowMainHero = false;
			}
		}
	}
	
	/// <summary>
	/// Ignored while a change is already running (status 4). Otherwise it applies
	/// gameData.selectedNewPowerup at once and lets performChangeAnimation play the spin, which
	/// returns status to 0.
	/// </summary>
	public void attemptChangeClass() {
		if (manager.status != 4) {
			manager.status = 4;
			setWalkingAnimation();
			setHeroClass(gameData.selectedNewPowerup);
			
			GameObject soundEffect = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectTransform"));
			soundEffect.transform.position = gameObject.transform.position;
			soundEffect.transform.Translate(new Vector3(0,-2,-4));
		}
		
	}
	
	void getNearestEnemy() {
		

		// Scanning is throttled: the timer reloads to 9 plus a random 0 to 3, so a fresh pick
		// happens every 0.3 to 0.4 seconds, and the previous target stays between scans.
		if (timerGetNearestEnemy > 0) {
			timerGetNearestEnemy -= 30 * gameData.deltaTime;
			if (timerGetNearestEnemy < 1) {
				//Reset values
				manager.nearestEnemy = null;
				manager.nearestEnemyDistance = 9999;
				timerGetNearestEnemy = 9 + Random.Range(0f,3f);
				
				// A strong forced move (±40 or beyond) skips the loop, which leaves no target, so
				// the hero just walks.
				if (gameData.forceMoveDirection > -40 && gameData.forceMoveDirection < 40) {
				
				// Loop through to find nearest enemy
					foreach (GameObject enemy in gameData.list_enemies) {
						if (enemy != null && enemy) {
							managerEnemy enemyObject = enemy.GetComponent(typeof(managerEnemy)) as managerEnemy;
							if (enemyObject != null) {
								if (enemyObject.status != 5) {
									float distAway = Vector3.Distance(gameObject.transform.position, enemy.transform.position);
									// Each enemy at or closer than the current record becomes the
									// target before filtering. When a filter rejects it, the
									// record returns to 9999, so the comparison starts over for
									// the enemies after it in list order.
									if (Mathf.Abs(distAway) <= manager.nearestEnemyDistance) {
										manager.nearestEnemyDistance = Mathf.Abs(distAway);
										manager.nearestEnemy = enemy;
										
										
										bool ignoreEnemy = false;
										
										//ignores enemies that are excessively far away.
										if (Mathf.Abs(distAway) > 70) {
											ignoreEnemy = true;
										}
										
										//if this hero is on the right side of the enemy (it means the hero approach attack direction moving left)
										//and its too far away to attack, it will not be considered
										if (gameObject.transform.position.x > enemy.transform.position.x && manager.maxAttackRange + extraRange < 12 && Mathf.Abs(distAway) > 28) {
											ignoreEnemy = true;
										}
										
										//cares not for enemies that are way way above you
										if (gameObject.transform.position.y > enemy.transform.position.y && Mathf.Abs(gameObject.transform.position.y - enemy.transform.position.y) > 18) {
											ignoreEnemy = true;
										}
										
										//will not hunt for enemies below the water if the hero lacks an attack that can reach there
										if (manager.swimming && manager.maxAttackRange <= 16) {
											if (gameObject.transform.position.y < enemy.transform.position.y && Mathf.Abs(enemy.transform.position.y - gameObject.transform.position.y) > 6) {
												ignoreEnemy = true;
											}
											if (gameObject.transform.position.y > enemy.transform.position.y && Mathf.Abs(gameObject.transform.position.y - enemy.transform.position.y) > 9) {
												ignoreEnemy = true;
											}
										}
										
										//cares not for enemies that are way way out of bounds
										if (gameObject.transform.position.y < enemy.transform.position.y && Mathf.Abs(gameObject.transform.position.y - enemy.transform.position.y) > 34) {
											ignoreEnemy = true;
										}
										
										//ignores defeating enemies
										if (!enemyObject.targettable) {
											ignoreEnemy = true;
										}
										
										//If not allowed to follow the enemy
										if (triggerFollowMainHero) {
											ignoreEnemy = true;
										}
										
										//set to follow hero if enemy not considered
										if (ignoreEnemy) {
											manager.nearestEnemy = null;
											manager.nearestEnemyDistance = 9999;
											manager.status = 1;
											manager_actor.speedHorzCurrent = manager.charSpeedMax;
										}
										else {
											// Faces the accepted enemy, except during knockback,
											// when faceDirection belongs to the recoil.
											if (manager.status != 3) {
												if (enemy.transform.position.x < gameObject.transform.position.x ) {
													manager_actor.faceDirection = 0;
												}
												else {
													manager_actor.faceDirection = 1;
												}
											}
										}
										
									}
								}
							}
							// Re-applied inside the loop so that a hold is not undone by the
							// walking speed set above.
							if (manager.timerHoldMovement > 0) {
								manager_actor.speedHorzCurrent = 0;
							}
						}
					}
				}
				
				// No enemies on map?
				if (gameData.list_enemies.Length < 1 || !manager.nearestEnemy) {
					// Falls back to walking when the list is empty or the scan ended without a
					// target. timerDelayHop only postpones the status and speed change; the target
					// is cleared either way.
					if (manager.status != 5 && manager.status != 3 && timerAttackRecoil == 0) {
						if (manager.timerDelayHop == 0) {
							manager.status = 1;
							manager_actor.speedHorzCurrent = manager.charSpeedMax;
						}
						manager.nearestEnemyDistance = 9999;
						manager.nearestEnemy = null;
					}	
				}
			}
		}
	}
	
	void attemptPerformAttack() {
		// Uses only the distance stored by the last scan, so the hero does not re-measure while
		// closing in.
		if (manager.status != 4 && manager.nearestEnemy != null && manager.nearestEnemy) {
			// Team bonus: with two heroes, classes 10, 3 and 8 gain 10, 8 and 8 range; with three
			// heroes they gain 13, 11 and 13. The camera target gets no team bonus, and class 7
			// while riding always gets 25. Class 10 (range 38) among three heroes attacks from 51.
			extraRange = 0;
			
			//if theres two heroes
			if (gameData.numberOfHeroes > 1) {
				if (manager.charClass == 10) {
					extraRange = 10;
				}
				if (manager.charClass == 3) {
					extraRange = 8;
				}
				if (manager.charClass == 8) {
					extraRange = 8;
				}
			}
			
			//if theres three heroes
			if (gameData.numberOfHeroes > 2) {
				if (manager.charClass == 10) {
					extraRange = 13;
				}
				if (manager.charClass == 3) {
					extraRange = 11;
				}
				if (manager.charClass == 8) {
					extraRange = 13;
				}
			}
			
			if (gameData.cameraManager.targetObject == gameObject) {
				extraRange = 0;
			}
			
			if (manager.currentlyRiding && manager.charClass == 7) {
				extraRange = 25;
			}
			
			//If the hero's weapon has a sufficient range
			if (manager.nearestEnemyDistance <= manager.maxAttackRange + extraRange) {
				
				//If the hero is standard, they will never attack if they have no effective weapons, ala stamp
				if (getAttackTotal() > 0) {
				
				
					manager.status = 2;
					manager.nearestEnemyDistance = 9999;
					timerGetNearestEnemy = 4;
				}
				
				//Walk if the hero can't attack worth shit (stamp hero)
				else {
					manager_actor.speedHorzCurrent = manager.charSpeedMax;
				}
			}
			else {
				// Out of range, the hero walks toward the target at charSpeedMax, with facing
				// already set by the scan.
				manager.status = 1;
				manager_actor.speedHorzCurrent = manager.charSpeedMax;
			}
		}
	}
	
	/// <summary>
	/// Purely visual: class 1, class 9 and class 7 on foot get a slash, bash or stab effect placed
	/// ahead of the hero in its facing direction; other classes get none here.
	/// </summary>
	void createAttackEffect(int in_classID) {
		if (in_classID == 1) {
			//Use simple spike attack (little to no hitbox)
			GameObject effectObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectSlash"));
			effectObj.transform.position = gameObject.transform.position;
			managerEffectAttack managerEff = effectObj.GetComponent(typeof(managerEffectAttack)) as managerEffectAttack;
			managerEff.faceDirection = manager_actor.faceDirection;
			if (manager_actor.faceDirection == 0) {
				effectObj.transform.Translate(new Vector3(-6,6,-3));
			}
			else if (manager_actor.faceDirection == 1) {
				effectObj.transform.Translate(new Vector3(6,6,-3));
			}
		}
		
		//spark attack
		if (in_classID == 7 && manager.currentlyRiding == false) {
			//Use simple spike attack (little to no hitbox)
			GameObject effectObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectStab"));
			effectObj.transform.position = gameObject.transform.position;
			managerEffectAttack managerEff = effectObj.GetComponent(typeof(managerEffectAttack)) as managerEffectAttack;
			managerEff.faceDirection = manager_actor.faceDirection;
			if (manager_actor.faceDirection == 0) {
				effectObj.transform.Translate(new Vector3(-3,-1,-3));
			}
			else if (manager_actor.faceDirection == 1) {
				effectObj.transform.Translate(new Vector3(3,-1,-3));
			}
		}
		
		//sword attack (green guy)
		if (in_classID == 9) {
			//Use simple spike attack (little to no hitbox)
			GameObject effectObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectBash"));
			effectObj.transform.position = gameObject.transform.position;
			managerEffectAttack managerEff = effectObj.GetComponent(typeof(managerEffectAttack)) as managerEffectAttack;
			managerEff.faceDirection = manager_actor.faceDirection;
			if (manager_actor.faceDirection == 0) {
				effectObj.transform.Translate(new Vector3(-10,6,-3));
			}
			else if (manager_actor.faceDirection == 1) {
				effectObj.transform.Translate(new Vector3(10,6,-3));
			}
		}
	}
	
	void executeAttack () {
		// Fires only while status is 2 and no platform jump is pending or airborne; a status 2
		// that cannot fire drops back to 0.
		if (manager.status == 2 && manager.jumpTrigger == false && manager.jumpExecuted == false) {
			
			//bash attack sfx
			if (manager.charClass == 1) {
				manager_actor.gameData.playSoundEffect(5);
			}
			
			//spike attack sfx
			if (manager.charClass == 9) {
				manager_actor.gameData.playSoundEffect(5);
			}
			
			//lance attack sfx
			if (manager.charClass == 7) {
				manager_actor.gameData.playSoundEffect(5);
			}
			// These defaults apply to every class: 15 units of attack sprite and 25 of recoil.
			// Per-class blocks below override the recoil: 20 for class 1, 90 for 8, 35 or 20 for
			// 11 and 75 for 12.
			manager_actor.timerResetAnimation = 15;
			timerAttackRecoil = 25;
			
			//Use generic attack
			GameObject attackObj = (GameObject) Instantiate(Resources.Load("Gameplay/Combat/Attack"));
			managerAttackZone managerAtk = attackObj.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
			managerAttackController atkControl = attackObj.GetComponent(typeof(managerAttackController)) as managerAttackController;
			
			
			createAttackEffect(manager.charClass);
			
			// The base spawn point is 9 units ahead in the facing direction; most projectile
			// classes then pull it 2 units back toward the hero.
			Vector3 startPos = gameObject.transform.position;
			if (manager_actor.faceDirection == 0) {
				startPos.x -= 9;
			}
			else if (manager_actor.faceDirection == 1) {
				startPos.x += 9;
			}
			
			managerAtk.attackDirection = manager_actor.faceDirection;
			managerAtk.attackOrientation = 0;
			
			//copy the main hero's stats values over
			managerAtk.attackStrength = manager.charStrength;
			managerAtk.attackPropertyArrow = manager.attackPropertyArrow;
			managerAtk.attackPropertyExplosive = manager.attackPropertyExplosive;
			managerAtk.attackPropertyFire = manager.attackPropertyFire;
			managerAtk.attackPropertyHammer = manager.attackPropertyHammer;
			managerAtk.attackPropertyLightning = manager.attackPropertyLightning;
			managerAtk.attackPropertySword = manager.attackPropertySword;
			managerAtk.attackPropertyTrident = manager.attackPropertyTrident;
			managerAtk.attackPropertyLance = manager.attackPropertyLance;
			managerAtk.attackPropertyShield = manager.attackPropertyShield;
			managerAtk.attackPropertyWater = manager.attackPropertyWater;
			managerAtk.attackPropertyEnergy = manager.attackPropertyEnergy;
			managerAtk.attackPropertyRock = manager.attackPropertyRock;
			managerAtk.attackPropertyTime = manager.attackPropertyTime;
			
			managerAtk.flipFaceDirection = false;
			
			if (manager.charClass == 1) {
				timerAttackRecoil = 20;
				managerAtk.flipFaceDirection = false;
			}
			
			//fire something
			if (manager.charClass == 3) {
				//Fire breath attack (medium speed, hits multiple)
				
				
				if (manager.timerStopSwimming > 0) {
					// While the swim timer runs, class 3 also spawns a hazard_lightningwave prop
					// at the hero.
					GameObject soundEffect = (GameObject) Instantiate(Resources.Load("Gameplay/Props/hazard_lightningwave"));
					soundEffect.transform.position = gameObject.transform.position;
				}
				
				Vector3 attackMove = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0) {
					attackMove.x = -60;
					startPos.x += 2;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 60;
					startPos.x -= 2;
				}
				startPos.y += 1;
				manager_actor.gameData.playSoundEffect(6);
				atkControl.setTexture(gameData.list_playerAttackTextures[0]);
				
				managerAtk.attackHealth = 1;
				atkControl.timerLifespan = 30;
				// Aiming: an enemy more than 4 above or below tilts the shot to ±16 vertical and
				// cuts horizontal speed to 75%, so -60 becomes -45. The vertical value is also
				// written to both gravity fields of the controller.
				if (manager.nearestEnemy != null) {
					//adjust angle if enemy is basically relatively above or below the widow
					if (manager.nearestEnemy.transform.position.y > gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = 16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
					if (manager.nearestEnemy.transform.position.y < gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = -16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
				}
				atkControl.movement = attackMove;

			}
			
			// Class 7 shoots only while riding, and its spawn point moves 2 further out rather
			// than back. On foot it keeps the generic zone and the stab effect.
			if (manager.charClass == 7 && manager.currentlyRiding) {
				//Use football
				Vector3 attackMove = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0) {
					attackMove.x = -60;
					startPos.x -= 2;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 60;
					startPos.x += 2;
				}
				
				//softshell attack sfx
				manager_actor.gameData.playSoundEffect(28);
				
				// Riding shots always carry the water property, in addition to the lance flag from
				// setHeroClass.
				managerAtk.attackPropertyWater = 1;
				atkControl.setTexture(gameData.list_playerAttackTextures[3]);
				managerAtk.attackHealth = 1;
				atkControl.timerLifespan = 30;
				managerAtk.flipFaceDirection = false;
				if (manager.nearestEnemy != null) {
					//adjust angle if enemy is basically relatively above or below the widow
					if (manager.nearestEnemy.transform.position.y > gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = 16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
					if (manager.nearestEnemy.transform.position.y < gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = -16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
				}
				atkControl.movement = attackMove;
			}
			
			//fat guy attack sfx
			if (manager.charClass == 8) {
				manager_actor.gameData.playSoundEffect(19);
				// Both facings use +11, so the bomb gets its direction only through the copied
				// faceDirection.
				Vector3 attackMove = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0) {
					attackMove.x = 11;
					startPos.x += 4;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 11;
					startPos.x -= 4;
				}
				startPos.y += 5;
				startPos.z = -1;
				timerAttackRecoil = 90;
				
				// Destroy is deferred to the end of the frame, so the position assignment at the
				// end of this method still works on this object.
				Destroy(attackObj);
				
				GameObject bombObj = (GameObject) Instantiate(Resources.Load("Gameplay/Combat/PlayerBomb"));
				managerActor managerBomb = bombObj.GetComponent(typeof(managerActor)) as managerActor;
				managerBomb.faceDirection = manager_actor.faceDirection;
				managerBomb.speedHorzCurrent = attackMove.x;
				managerBomb.speedVertCurrent = 20;
				bombObj.transform.position = startPos;
				// The thrower stops dead and waits 90 units of recoil, the longest of any class.
				manager_actor.speedHorzCurrent = 0;
				manager_actor.speedVertCurrent = 0;
			}
			
			if (manager.charClass == 9) {
				managerAtk.flipFaceDirection = true;
			}
			
			//arcann attack sfx
			if (manager.charClass == 10) {
				manager_actor.gameData.playSoundEffect(19);
				//Use Boomerang (slow moving rotating attack)
				Vector3 attackMove = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0) {
					attackMove.x = -21;
					startPos.x += 2;
					// Facing left mirrors the graphic by negating its local y scale.
					Vector3 scaleFlip = managerAtk.graphic.transform.localScale;
					scaleFlip.y = scaleFlip.y * -1;
					managerAtk.graphic.transform.localScale = scaleFlip;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 21;
					startPos.x -= 2;
				}
				startPos.y += 3;
				// A slow rotating projectile at 21 with a lifespan of 50; gravity starts at 93
				// with a gravityMax of -110, where the other classes set both fields to the same
				// value.
				atkControl.rotateWithMovement = true;
				atkControl.setTexture(gameData.list_playerAttackTextures[2]);
				managerAtk.attackHealth = 1;
				atkControl.timerLifespan = 50;
				atkControl.currentGravity = 93;
				atkControl.gravityMax = -110;
				managerAtk.flipFaceDirection = true;
				atkControl.movement.x = attackMove.x;
				atkControl.movement.y = attackMove.y;
				atkControl.movement.z = attackMove.z;
			}
			
			if (manager.charClass == 11) {
				
				// Recoil depends on gameData.earthquakePower: below 26 the hero waits 35 units,
				// otherwise 20.
				if (gameData.earthquakePower < 26) {
					timerAttackRecoil = 35;
				} else 
				{
					timerAttackRecoil = 20;
				}
				Vector3 attackMove = new Vector3(0,0,0);
				
				//if there's a nearest enemy
				if (manager.nearestEnemy != null) {
					//get height between enemy and self
					float enemyHeightDiff = gameObject.transform.position.y - manager.nearestEnemy.transform.position.y;
					
					if (enemyHeightDiff < 0) {
						if (enemyHeightDiff > -15) {
							attackMove.y = 20;
						}
						else {
							attackMove.y = 40;
						}
						if (enemyHeightDiff < -35) {
							attackMove.y = 60;
						}
					} else
					{
						if (enemyHeightDiff < 15) {
							attackMove.y = -20;
						}
						else {
							attackMove.y = -40;
						}
						if (enemyHeightDiff > 35) {
							attackMove.y = -60;
						}
					}
					
					//dont go up or down at all if pretty much level
					if (Mathf.Abs(enemyHeightDiff) < 4) {
						attackMove.y = 0;
					}
				}
				
				// Rolls through terrain: all four terrain reactions are disabled and it spins at
				// -800 around z.
				atkControl.currentGravity = attackMove.y;
				atkControl.gravityMax = attackMove.y;
				managerAtk.rotationSpeed = new Vector3(0,0,-800);
				managerAtk.stopOnTouchTerrain = false;
				managerAtk.killGravityOnTerrainTouch = false;
				managerAtk.destroyOnTouchTerrain = false;
				managerAtk.deactivateHazardOnTouchTerrain = false;
				managerAtk.flipFaceDirection = true;
				if (manager_actor.faceDirection == 0) {
					attackMove.x = -50;
					startPos.x += 2;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 50;
					startPos.x -= 2;
				}
				
				//ball roll sfx
				manager_actor.gameData.playSoundEffect(6);
				atkControl.setTexture(gameData.list_playerAttackTextures[6]);
				
				managerAtk.attackHealth = 1;
				atkControl.timerLifespan = 30;
				atkControl.movement = attackMove;
				
			}
			
			//guillotine attack sfx
			if (manager.charClass == 12) {
				
				Vector3 attackMove = new Vector3(0,0,0);
				if (manager_actor.faceDirection == 0) {
					attackMove.x = -25;
					startPos.x += 2;
				}
				if (manager_actor.faceDirection == 1) {
					attackMove.x = 25;
					startPos.x -= 2;
				}
				startPos.y += 1;
				
				//guillotine attack sfx
				manager_actor.gameData.playSoundEffect(28);
				// Doubles the zone's scale and sets 75 units of recoil; aiming follows the same
				// ±16 rule as class 3.
				attackObj.transform.localScale = new Vector3(2,2,2);
				atkControl.setTexture(gameData.list_playerAttackTextures[8]);
				managerAtk.attackHealth = 1;
				atkControl.timerLifespan = 30;
				timerAttackRecoil = 75;
				
				//adjust angle if enemy is basically relatively above or below the bolt
				if (manager.nearestEnemy != null) {
					//adjust angle if enemy is basically relatively above or below the widow
					if (manager.nearestEnemy.transform.position.y > gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = 16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
					if (manager.nearestEnemy.transform.position.y < gameObject.transform.position.y) {
						float yDiff = Mathf.Abs(manager.nearestEnemy.transform.position.y - gameObject.transform.position.y);
						if (yDiff > 4) {
							attackMove.y = -16;
							attackMove.x = attackMove.x * 0.75f;
							atkControl.currentGravity = attackMove.y;
							atkControl.gravityMax = attackMove.y;
						}
					}
				}
				atkControl.movement = attackMove;
			}
			
			// Placed last so that every per-class shift of startPos applies.
			attackObj.transform.position = startPos;
		}
		else if (manager.status == 2) {
			manager.status = 0;
		}
	}
	
	void attemptSwim () {
		// Leaving water is delayed: each Water contact reloads timerStopSwimming to 30, and
		// swimming ends only after it drains, about one second after the last contact.
		if (manager.timerStopSwimming > 0) {
			manager.timerStopSwimming -= 30 * gameData.deltaTime;
			if (manager.timerStopSwimming < 1) {
				manager.timerStopSwimming = 0;
				manager.swimming = false;
			}
		}
		if (manager.swimming && manager_actor.flying == false) {
			// During attack recoil, sinking is capped at 0.5 so the hero hangs in the water.
			if (timerAttackRecoil > 0 && manager_actor.speedVertCurrent < -0.5f) {
				manager_actor.speedVertCurrent = -0.5f;
			}
			// Swim-capable heroes (class 2 in setHeroClass) kick upward to 28 every 22 units,
			// about 0.73 seconds, unless already rising at 10 or more. Other heroes keep the
			// stroke timer parked at 10.
			if (manager.swimCapable) {
				manager.timerSwimStroke -= 30 * gameData.deltaTime;
				if (manager.timerSwimStroke < 1) {
					if (manager_actor.speedVertCurrent < 10) {
						manager_actor.speedVertCurrent = 28;
					}
					manager.timerSwimStroke = 22;
				}
			}
			else {
				manager.timerSwimStroke = 10;
			}
			
			//this class falls faster through water
			if (manager.charClass == 5) {
				if (manager_actor.speedVertCurrent < -7) {
					manager_actor.speedVertCurrent = -7;
				}
			}
			//other heroes sink slower in water
			else {
				if (manager_actor.speedVertCurrent < -2.5f) {
					manager_actor.speedVertCurrent = -2.5f;
				}
			}
		}
		else {
			manager.timerSwimStroke = 10;
		}
	}
	
	void attemptHop() {
	 	// Everything here waits for the CharacterController to touch ground; landing first clears
	 	// the flags of a finished platform jump.
	 	if (manager_actor.controller.isGrounded) {
	 		if (manager_actor.jumpToggle) {
	 			manager.enforceLongJump = false;
	 			manager_actor.jumpToggle = false;
			}
			if (manager.jumpExecuted) {
				manager.jumpExecuted = false;
				manager.jumpTrigger = false;
				manager_actor.jumpToggle = false;
			}
			
			// Class 2 drops sprite set 2, the swimming sprite, once it is grounded out of water.
			if (manager.swimming == false && manager.charClass == 2 && manager_actor.currentSpriteSet == 2) {
				
				setWalkingAnimation();
			}
				
			if (manager.status == 0 || manager.status == 1) {
				
				// A pending platform jump launches at charJumpMax (30 base, 75 for class 6) and is
				// marked executed so it fires once. Otherwise grounded heroes bounce at charHopMax
				// (15 base, 10 for class 4) every grounded frame, which gives the constant hopping
				// gait. In water only class 2 hops.
				if (manager.jumpTrigger && manager.jumpExecuted == false) {
					gameData.playSoundEffect(16);
					manager_actor.speedVertCurrent = manager.charJumpMax;
					manager_actor.actualSpeedVert = manager_actor.speedVertCurrent;
					manager.jumpExecuted = true;
					manager_actor.jumpToggle = true;
				}
				else if (manager.swimming == false) {
					manager_actor.speedVertCurrent = manager.charHopMax;
					manager_actor.actualSpeedVert = manager_actor.speedVertCurrent;
				}
				else if (manager.charClass == 2) {
					manager_actor.speedVertCurrent = manager.charHopMax;
				}
			}
		}
	}
	
	public void setHeroClass(int newClass) {
		// Order matters: resetClassStats clears every stat first, so each class sets only what
		// differs. Class 0 and unknown values keep the defaults.
		manager.charClass = newClass;
		resetClassStats();
		// Every class except 8 gets a 4-unit attack recoil here.
		if (manager.charClass != 8) {
			timerAttackRecoil = 4;
		}
		if (manager.charClass == 1) {
			//martial arts attack, channel only
			manager.charStrength = 1;
			manager.attackForce = 1;
			manager.attackPropertySword = 1;
		}
		if (manager.charClass == 2) {
			manager.swimCapable = true;
			manager.charStrength = 1;
			manager.attackForce = 1;
		}
		if (manager.charClass == 3) {
			manager.charStrength = 1;
			manager.attackForce = 1;
			manager.attackPropertyLightning = 1;
			manager.maxAttackRange = 36;
		}
		if (manager.charClass == 4) {
			manager.charStrength = 1;
			manager.attackForce = 1;
			manager.charSpeedMax = 15;
			manager.charHopMax = 10;
		}
		if (manager.charClass == 5) {
			manager.charStrength = 1;
			manager.attackForce = 1;
			manager.attackPropertyShield = 1;
		}
		if (manager.charClass == 6) {
			manager.charStrength = 1;
			manager.attackForce = 1;
			manager.charJumpMax = 75;
			manager_actor.slowGravity = true;
		}
		if (manager.charClass == 7) {
			manager.charStrength = 1;
			manager.attackForce = 2;
			manager.attackPropertyLance = 1;
		}
		if (manager.charClass == 8) {
			manager.charStrength = 2;
			manager.attackForce = 3;
			manager.attackPropertyExplosive = 1;
			manager.maxAttackRange = 30;
		}
		if (manager.charClass == 9) {
			manager.charStrength = 1;
			manager.attackForce = 2;
			manager.attackPropertyHammer = 1;
		}
		if (manager.charClass == 10) {
			manager.charStrength = 1;
			manager.attackForce = 2;
			manager.attackPropertyArrow = 1;
			manager.maxAttackRange = 38;
		}
		if (manager.charClass == 11) {
			// Class 11 flies only when gameData.enforceHeroFlying is set. It also loses health
			// over time and skips enemy contact attacks in OnTriggerStay.
			if (gameData.enforceHeroFlying) {
				manager_actor.flying = true;
				manager_actor.flyWithWingFlap = true;
			}
			manager.charSpeedMax = 12;
			manager.charStrength = 2;
			manager.attackForce = 3;
			manager.attackPropertyEnergy = 1;
			manager.maxAttackRange = 45;
		}
		if (manager.charClass == 12) {
			manager.charStrength = 0;
			manager.attackForce = 1;
			manager.attackPropertyTime = 1;
			manager.maxAttackRange = 32;
		}
		//if has parent
		if (gameObject.transform.parent != null) {
			// A hero riding a platform gets an upward push of 12 when its class changes.
			manager_actor.speedVertCurrent = 12;
			manager_actor.actualSpeedVert = 12;
		}
	}
	
	void resetClassStats() {
		// Baseline shared by all classes: range 17, hop 15, jump 30, speed 11, no element flags,
		// no swimming and no flight.
		manager.maxAttackRange = 17;
		manager.attackPropertyArrow = 0;
		manager.attackPropertyExplosive = 0;
		manager.attackPropertyFire = 0;
		manager.attackPropertyHammer = 0;
		manager.attackPropertyLance = 0;
		manager.attackPropertyLightning = 0;
		manager.attackPropertySword = 0;
		manager.attackPropertyTrident = 0;
		manager.attackPropertyLock = 0;
		manager.attackPropertyShield = 0;
		manager.attackPropertyEnergy = 0;
		manager.attackPropertyRock = 0;
		manager.attackPropertyTime = 0;
		manager.charHopMax = 15;
		manager.charJumpMax = 30;
		manager.charSpeedMax = 11;
		manager.swimCapable = false;
		manager_actor.flying = false;
		manager_actor.flyWithWingFlap = false;
		manager_actor.slowGravity = false;
	}
	
	int getAttackTotal() {
		// Sums the element flags that count as a usable attack. attackPropertyShield and
		// attackPropertyLock are not included, so classes 0, 2, 4, 5 and 6 total 0 and
		// attemptPerformAttack does not send them into status 2.
		int returnTotal = 0;
		returnTotal += manager.attackPropertyArrow;
		returnTotal += manager.attackPropertyExplosive;
		returnTotal += manager.attackPropertyFire;
		returnTotal += manager.attackPropertyHammer;
		returnTotal += manager.attackPropertyLance;
		returnTotal += manager.attackPropertyLightning;
		returnTotal += manager.attackPropertySword;
		returnTotal += manager.attackPropertyTrident;
		returnTotal += manager.attackPropertyEnergy;
		returnTotal += manager.attackPropertyRock;
		returnTotal += manager.attackPropertyTime;
		return returnTotal;
	}
	
	void performChangeAnimation() {
		// Class-change spin: it clears swimming, spikes, riding and the target, then turns
		// actorModel 1200 degrees per second around y. Past 355 degrees, about 0.3 seconds, the
		// model rotation is set to identity and status returns to 0.
		if (manager.status == 4) {
			manager.timerSpeedDash = 0;
			manager.swimming = false;
			manager.touchingSpikes = false;
			manager.currentlyRiding = false;
			manager.nearestEnemy = null;
			manager.nearestEnemyDistance = 9999;
			// Brings the next scan forward to 2 units after the spin instead of the usual 9 to 12.
			timerGetNearestEnemy = 2;
			
			if (manager.swimming && manager_actor.speedVertCurrent <= -1) {
				manager_actor.speedVertCurrent = -1;
			}
			
			float rotationChange = 1200 * gameData.deltaTime;
			manager_actor.actorModel.transform.Rotate(new Vector3(0,rotationChange,0));
			rotationXCounter += rotationChange;
			
			if (rotationXCounter > 355) {
				// All four components are overwritten, so the copied rotation only serves as a
				// container for the identity quaternion.
				Quaternion changeRotation = gameObject.transform.rotation;
				changeRotation.x = 0;
				changeRotation.y = 0;
				changeRotation.z = 0;
				changeRotation.w = 1;
				
				manager.status = 0;
				rotationChange = 0;
				rotationXCounter = 0;
				// Clears the 4-unit recoil from setHeroClass so the hero can attack at once; class
				// 8 keeps its value.
				if (manager.charClass != 8) {
					timerAttackRecoil = 0;
				}
				manager_actor.actorModel.transform.rotation = changeRotation;
			}
		}
		
		if (manager.charClass == 11 && manager_actor.flying) {
			// A flying class 11 uses sprite set 3 while idle or walking.
			if (manager.status != 2 && manager.status != 5 && manager.status != 3 && manager.charClass != 7) {
				manager_actor.currentSpriteSet = 3;
			}
			
			
			//if the hero detects an enemy below them, it'll make them stop flying to stomp on it (so they dont pogo)
			if (manager.nearestEnemy != null && manager.nearestEnemy && manager.nearestEnemyDistance < 75 && manager.nearestEnemyDistance > 20) {
				if (manager.nearestEnemy.transform.position.y < gameObject.transform.position.y) {
					manager_actor.timerStopFlying = 30;
				}
			}
		}
		
		if (manager.status != 4) {
			// Outside a class change, any leftover y rotation on the model is snapped back to
			// identity.
			if (manager_actor.actorModel.transform.rotation.y != 0) {
				Quaternion changeRotation = gameObject.transform.rotation;
				changeRotation.x = 0;
				changeRotation.y = 0;
				changeRotation.z = 0;
				changeRotation.w = 1;
				
				rotationXCounter = 0;
				manager_actor.actorModel.transform.rotation = changeRotation;
			}
		}
		
		//Spaces out forceShootup to avoid jumping nonstop
		if (manager.timerStopSpikejumping > 0) {
			manager.timerStopSpikejumping -= 30 * Time.deltaTime;
			// When the 20-unit spike-jump cooldown ends, the spike flag is cleared and the walking
			// sprite is restored.
			if (manager.timerStopSpikejumping < 1) {
				manager.timerStopSpikejumping = 0;
				
				setWalkingAnimation();
				
				manager.touchingSpikes = false;
				if (manager_actor.currentSpriteSet == 2) {
					setWalkingAnimation();
				}
			}
		}
	}
	
	void OnTriggerExit(Collider collision) {
		// Leaving a moving platform unparents the hero. A tilted result is corrected by zeroing
		// the x component of the rotation read from transform.root, which is the hero itself once
		// unparented.
		if (collision.gameObject.tag == "Movingplatform") {
			gameObject.transform.parent = null;
			
			
			if (transform.rotation.x != 0) {
				Quaternion changeRotation = transform.root.transform.rotation;
				changeRotation.x = 0;
				gameObject.transform.rotation = changeRotation;
			}
			
		}
	}
	
	void OnTriggerStay(Collider collision) {
		// Runs for every overlapped trigger on each physics step. The hero-contact branch is gated
		// by gameLock and by the timerDelayCheckHeroContact cycle; the tag checks after it run on
		// every contact.
		if (!gameData.gameLock) {
			if (manager.timerDelayCheckHeroContact == 8) {
				if (collision.gameObject.tag == "Player") {
					if (collision.gameObject != gameObject) {
						if (manager.jumpTrigger == false && manager.jumpExecuted == false) {
							float heightDiff = gameObject.transform.position.y - collision.gameObject.transform.position.y;
							//if there's a substantial height difference
							if (heightDiff > 6) {
								// Stacked heroes: if this hero is more than 6 above another and
								// that hero is behind it, the lower hero is held for 10 units, but
								// only when this hero is not falling faster than 1. Facing right
								// at x=10 over a hero at x=5 holds the lower hero. If the other
								// hero is ahead, this hero hops off instead.
								bool triggerStackJump = true;
								if (manager_actor.faceDirection == 1) {
									float xDiff = gameObject.transform.position.x - collision.gameObject.transform.position.x;
									if (xDiff >= 0) {
										triggerStackJump = false;
										managerHero managerHeroOtherHero = collision.gameObject.transform.root.gameObject.GetComponent(typeof(managerHero)) as managerHero;
										if (managerHeroOtherHero && manager.manager_actor.actualSpeedVert >= -1) {
											managerHeroOtherHero.timerDelayHop = 10;
											managerHeroOtherHero.timerHoldMovement = 10;
										}
									}
								}
								if (manager_actor.faceDirection == 0) {
									float xDiff = collision.gameObject.transform.position.x - gameObject.transform.position.x;
									if (xDiff >= 0) {
										triggerStackJump = false;
										managerHero managerHeroOtherHero = collision.gameObject.GetComponent(typeof(managerHero)) as managerHero;
										if (managerHeroOtherHero && manager.manager_actor.actualSpeedVert >= -1) {
											managerHeroOtherHero.timerDelayHop = 10;
											managerHeroOtherHero.timerHoldMovement = 10;
										}
									}
								}
								// The hop-off uses vertical speed 16 and a 35-unit hold, and is
								// skipped while this hero is already held or swimming.
								if (manager.timerHoldMovement == 0 && manager.swimming == false) {
									if (triggerStackJump && manager_actor) {
										manager_actor.speedHorzCurrent = 0;
										manager_actor.speedVertCurrent = 16;
										
										manager.timerDelayHop = 35;
										
										manager.timerHoldMovement = 35;
										triggerFollowMainHero = false;
									}
								}
							}
							
							// Counts down only while touching another hero with no jump pending;
							// the realignment below runs only on the step where it was just reset
							// to 8.
							timerCheckOtherHeroDirection -= 30 * Time.deltaTime;
							if (timerCheckOtherHeroDirection < 1) {
								timerCheckOtherHeroDirection = 8;
							}
							if (timerCheckOtherHeroDirection == 8) {
								if (manager.status == 0 || manager.status == 1) {
									//check hero 2 direction to sort themselves out
									//check who colliding is main hero
									managerAIHero managerMainAI = null;
									if (gameData.cameraManager.targetObject.gameObject != null) {
										managerMainAI = gameData.cameraManager.targetObject.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
									}
									
									//if there's a main hero...
									if (managerMainAI && managerMainAI != null) {
										if (gameData.manager_hero1 != null && collision.gameObject == gameData.manager_hero1.gameObject) {
											if (gameData.manager_hero1.manager_actor.faceDirection != manager_actor.faceDirection) {
												manager_actor.faceDirection = managerMainAI.manager_actor.faceDirection;
												manager.overrideFollowMovementSign = 25;
											}
										}
										if (gameData.manager_hero2 != null && collision.gameObject == gameData.manager_hero2.gameObject) {
											if (gameData.manager_hero2.manager_actor.faceDirection != manager_actor.faceDirection) {
												manager_actor.faceDirection = managerMainAI.manager_actor.faceDirection;
												manager.overrideFollowMovementSign = 25;
											}
										}
										if (gameData.manager_hero3 != null && collision.gameObject == gameData.manager_hero3.gameObject) {
											if (gameData.manager_hero3.manager_actor.faceDirection != manager_actor.faceDirection) {
												manager_actor.faceDirection = managerMainAI.manager_actor.faceDirection;
												manager.overrideFollowMovementSign = 25;
											}
										}
										if (gameData.manager_hero4 != null && collision.gameObject == gameData.manager_hero4.gameObject) {
											if (gameData.manager_hero4.manager_actor.faceDirection != manager_actor.faceDirection) {
												manager_actor.faceDirection = managerMainAI.manager_actor.faceDirection;
												manager.overrideFollowMovementSign = 25;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
				
		// The tag checks from here on run on every contact step whatever gameLock says; most of
		// them look up components on the collider's root object.
		if (collision.gameObject.tag == "Powerplatform") {
			managerPowerPlatform platform = collision.gameObject.transform.root.GetComponent(typeof(managerPowerPlatform)) as managerPowerPlatform;
			if (platform != null && platform) {
				platform.activatePlatform(manager, this);
			}
		}
		// Class 10 fires through forcePerformAttack while idle or walking. A trigger whose
		// rotation quaternion z is exactly -1 fires it only while the hero faces right.
		if (collision.gameObject.tag == "TriggerArcherShoot" && manager.charClass == 10) {
			if (manager.status == 0 || manager.status == 1) {
				if (collision.gameObject.transform.rotation.z == -1) {
					if (manager.manager_actor.faceDirection == 1) {
						forcePerformAttack();
					}
				}
				else {
					forcePerformAttack();
				}
			}
		}
		if (collision.gameObject.tag == "Door") {
			managerLockedDoor managerDoor;
			managerDoor = collision.gameObject.transform.root.GetComponent(typeof(managerLockedDoor)) as managerLockedDoor;
			if (managerDoor != null && managerDoor) {
				managerDoor.openDoor(manager, this);
			}
		}
		if (collision.gameObject.tag == "Geyser") {
			// A class 2 hero falling faster than 1 is launched upward with the geyser's jumpPower.
			if (manager.charClass == 2) {
				if (manager_actor.speedVertCurrent < -1) {
					managerGeyser managerGey = collision.gameObject.transform.root.GetComponent(typeof(managerGeyser)) as managerGeyser;
					if (managerGey != null) {
						gameData.playSoundEffect(28);
						manager_actor.speedVertCurrent = managerGey.jumpPower;
						manager_actor.actualSpeedVert = manager_actor.speedVertCurrent;
					}
				}
			}
		}
		
		//stomp gimmick
		if (collision.gameObject.tag == "Iceslick" && manager.charClass == 7 && manager.currentlyRiding == false) {
			// Class 7 on foot switches to the spike sprite only from the idle sprite, and it
			// restarts the 20-unit spike-jump cooldown.
			if (manager_actor.currentSpriteSet == 0) {
				manager.touchingSpikes = true;
			}
			manager.timerStopSpikejumping = 20;
		}
		// Water reloads the swim timer on every step; during a class change, downward speed is
		// stopped.
		if (collision.gameObject.tag == "Water") {
			manager.swimming = true;
			manager.timerStopSwimming = 30;
			if (manager.status == 4) {
				if (manager_actor.speedVertCurrent < 0) {
					manager_actor.speedVertCurrent = 0;
				}
			}
		}
		// Quicksand lifts a riding class 7 at 18 and caps every other sink at 7.
		if (collision.gameObject.tag == "Quicksand") {
			if (manager.currentlyRiding && manager.charClass == 7) {
				manager_actor.speedVertCurrent = 18;
			}
			else if (manager_actor.speedVertCurrent < -7) {
				manager_actor.speedVertCurrent = -7;
			}
		}
		//hazards
		if (collision.gameObject.tag == "Hazard") {
			// Hazard contact is skipped during the spike-jump cooldown, which class 7 restarts on
			// every touch. A class 7 standing in a hazard therefore calls
			// attemptPerformContactAttack only again after about 0.67 seconds without contact.
			if (manager.timerStopSpikejumping == 0) {
				managerHazard hazard = collision.gameObject.transform.root.GetComponent(typeof(managerHazard)) as managerHazard;
				if (hazard != null && hazard) {
					if (hazard.useHeroSpecialAnimation) {
						if (manager_actor.currentSpriteSet == 0) {
							manager.touchingSpikes = true;
						}
					}
					hazard.attemptPerformContactAttack(this);
				}
			}
			if (manager.charClass == 7) {
				manager.timerStopSpikejumping = 20;
			}
		}
		
		if (collision.gameObject.transform.root.tag == "Enemy") {
			managerAIEnemy managerAI = collision.gameObject.transform.root.GetComponent(typeof(managerAIEnemy)) as managerAIEnemy;
			// On enemy contact, class 0 and the enemy both drop to 0 health. Other classes except
			// 11 take the enemy's contact attack unless it is harmlessToTouch.
			if (manager.charClass == 0) {
				managerAI.manager.enemyHP = 0;
				manager.charHealthCurrent = 0;
			}
			else {
				if (managerAI != null && managerAI && manager.charClass != 11 && !managerAI.manager.harmlessToTouch) {	
					managerAI.attemptPerformContactAttack(this);
				}
			}
		}
		
		if (collision.gameObject.transform.root.tag == "Befriendable") {
			managerFriendlyBeast managerF = collision.gameObject.transform.root.GetComponent(typeof(managerFriendlyBeast)) as managerFriendlyBeast;
			if (managerF != null && managerF) {
				managerF.attemptJoinHero(gameObject);
			}
		}
	}
	
	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag == "GuillotineTrigger") {
			managerGuillotineHolder managerGuillotine = collision.gameObject.transform.root.GetComponent(typeof(managerGuillotineHolder)) as managerGuillotineHolder;
			// An unfinished guillotine is activated on entry, and class 4 also gets a 65-unit
			// speed dash of about two seconds.
			if (managerGuillotine.finished == false) {
				if (manager.charClass == 4) {
					manager.timerSpeedDash = 65;
				}
				managerGuillotine.activateBlade();
			}
		}
		if (collision.gameObject.tag == "Lava") {
			// Health becomes 0; checkHealthStatus in the next Update then runs performDeath.
			manager.charHealthCurrent = 0;
		}
		if (collision.gameObject.tag == "Movingplatform") {
			// Parenting to the platform root makes the hero ride it; OnTriggerExit undoes this.
			if (gameObject.transform.parent != collision.transform.root.transform) {
				gameObject.transform.parent = collision.transform.root.transform;
			}
		}
		if (collision.gameObject.tag == "Box") {
			managerTreasureBox box = collision.gameObject.transform.root.GetComponent(typeof(managerTreasureBox)) as managerTreasureBox;
			if (box != null && box) {
				box.attemptOpenBox(manager, this);
				
			}
		}
		if (collision.gameObject.tag == "TriggerBoulder") {
			triggerRollingBoulder spawner = collision.gameObject.transform.root.GetComponent(typeof(triggerRollingBoulder)) as triggerRollingBoulder;
			if (spawner != null && spawner) {
				spawner.activateBoulder();
			}
		}
		if (collision.gameObject.tag == "Pickup") {
			managerPickup pickup = collision.gameObject.transform.root.GetComponent(typeof(managerPickup)) as managerPickup;
			if (pickup != null && pickup) {
				pickup.pickupItem(manager);
				
			}
		}
		if (collision.gameObject.transform.root.tag == "EndOfStage") {
			managerEndOfStage eos = collision.gameObject.GetComponent(typeof(managerEndOfStage)) as managerEndOfStage;
			if (eos) {
				eos.triggerStageEnd(this);
				
			}
		}
		if (collision.gameObject.tag == "JumpPlatform") {
			// Arms jumpTrigger with the platform's long and short flags, and attemptHop launches
			// on the next grounded frame while the hero is idle or walking. The class 6 variant
			// below copies only the long flag.
			if (manager.jumpTrigger == false) {
				managerJumpPlatform jPlatform = collision.gameObject.GetComponent(typeof(managerJumpPlatform)) as managerJumpPlatform;
				manager.enforceLongJump = jPlatform.enforceLongJump;
				manager.enforceShortJump = jPlatform.forceSlowJump;
				manager.jumpTrigger = true;
				
			}
		}
		if (collision.gameObject.tag == "JumpPlatformHawkknightEnforced" && manager.charClass == 6) {
			if (manager.jumpTrigger == false) {
				managerJumpPlatform jPlatform = collision.gameObject.GetComponent(typeof(managerJumpPlatform)) as managerJumpPlatform;
				manager.enforceLongJump = jPlatform.enforceLongJump;
				manager.jumpTrigger = true;
			}
		}
	}
	
	public void receiveDamage(int in_force, int in_damage, int in_attackType, int damageDirectionSource) {
		// Hits are ignored during timerInvincible. A hit plays effects, subtracts damage only from
		// positive health, saves and locks facing, and starts a 10-unit knockback toward
		// damageDirectionSource, followed by 60 units (two seconds) of invincibility. in_force and
		// in_attackType are not read here.
		if (manager.timerInvincible == 0) {
			//damage effect
			GameObject effect = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectWhack"));
			effect.transform.position = gameObject.transform.position;
			effect.transform.Translate(new Vector3(0,6,-3));
			
			//sparkle effect
			GameObject sparky = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectStar"));
			sparky.transform.position = gameObject.transform.position;
			sparky.transform.Translate(new Vector3(0,0,-2));

			
			if (manager.charHealthCurrent > 0) {
				// Health can go below 0 here, so 1 minus 3 gives -2; checkHealthStatus treats
				// anything under 1 as dead.
				manager.charHealthCurrent -= in_damage;
			}
			manager_actor.gameData.playSoundEffect(15);
			recordFaceDirection = manager_actor.faceDirection;
			manager_actor.lockFaceDirection = true;
			manager.damageFaceDirection = damageDirectionSource;
			manager.status = 3;
			manager.timerDamageRecoil = 10;
			manager.timerInvincible = 60;
			manager.manager_actor.speedVertCurrent = 8;
		}
	}
	
	void resetEnemyData() {
		
	}
	
	void checkHealthStatus() {
		// The status 5 guard makes performDeath run only once.
		if (manager.charHealthCurrent < 1 && manager.status != 5) {
			performDeath();
		}
	}
	
	
	void performDeath() {
		// Status 5 is set first so Update skips this hero. The grave and lost-power effects spawn
		// only above y 10, and the object is destroyed either way.
		manager.status = 5;
		//When defeated... well
		if (gameObject.transform.position.y > 10) {
			
			//0 is hero, 1 is heroine
			GameObject graveObj;
			if (manager.characterType == 0) {
				graveObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHero"));
			}
			else {
				graveObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroF"));
			}
			
			gameData.playSoundEffect(12);
			
			graveObj.transform.position = gameObject.transform.position;
			graveObj.transform.Translate(new Vector3(0,0,2));
			managerDefeatedHero grave = (managerDefeatedHero) graveObj.GetComponent(typeof(managerDefeatedHero));
			grave.facedDirection = manager_actor.faceDirection;
			
			GameObject graveledObj = (GameObject) Instantiate(Resources.Load("Gameplay/Effects/EffectDefeatedHeroLostPower"));
			graveledObj.transform.position = gameObject.transform.position;
			graveledObj.transform.Translate(new Vector3(0,0,-1));
			// The lost-power effect receives the class id as powerID, along with the hero's
			// facing.
			managerDefeatedHeroLostPower grave2 = (managerDefeatedHeroLostPower) graveledObj.GetComponent(typeof(managerDefeatedHeroLostPower));
			grave2.facedDirection = manager_actor.faceDirection;
			grave2.powerID = manager.charClass;
		}
		Destroy(gameObject);
	}
	
	public void forcePerformAttack() {
		// Bypasses the range check: status 2 is set and executeAttack runs at once. The distance
		// of 1 marks the target as close, and the 0.5 timer makes the next getNearestEnemy call
		// rescan immediately.
		timerGetNearestEnemy = 0.5f;
		manager.nearestEnemyDistance = 1;
		manager.status = 2;
		executeAttack();
	}
}
