/*
 * Moves an actor through its CharacterController, but only while it is within 90 units of the
 * camera on both x and y; outside that range its speeds are zeroed. Each unlocked frame, Update
 * counts down timers and decides whether gravity applies: flying actors skip gravity unless they
 * fly with wing flaps, which relaunch them upward. performMovement then eases the actual speeds
 * toward the target speeds and moves the controller. Facing is applied to the model's x scale
 * every frame, even while gameLock is set.
 */
using UnityEngine;


public class managerActor : MonoBehaviour {
	
	public GameObject actorModel;
	
	/// <summary>
	/// Target speeds that other code sets; actualSpeedHorz and actualSpeedVert are eased toward
	/// them in performMovement.
	/// </summary>
	public float speedVertCurrent;
	public float speedHorzCurrent;
	
	private Vector3 newPosition;
	
	public CharacterController controller;
	
	private Transform ownTransform;
	
	public bool jumpToggle;
	
	public Texture2D spriteTextureCurrent;
	public float timerSpriteFrameChange;
	public managerGameData gameData;
	
	public int currentSpriteSet;
	
	public float timerWaitPerformAttack;
	
	public float timerResetAnimation;
	
	public int animationType;
	
	//FLYING
	public bool flying;
	public bool lockFaceDirection;
	public bool lockToZ = true;
	public float timerStopFlying;
	public bool flyWithWingFlap;
	
	public bool slowGravity;
	
	//if not visible do not process
	public bool distanceActivated = true;
	
	
	/// <summary>
	/// A value of 0 mirrors both the model's x scale and the horizontal movement, and 1 restores
	/// them; any other value leaves both unchanged.
	/// </summary>
	public int faceDirection = 1;
	public int targetMoveDirection = 1;
	
	
	/// <summary>
	/// Recorded in Start, this is the depth that lockToZ pulls the actor back to.
	/// </summary>
	private float startingZ;
	float movez;
	

	private bool processGravity;
	
	public float actualSpeedHorz;
	public float actualSpeedVert;
	
	public float timePreventWingFlap;
	
	public bool forceProcessing;
	
	
	/// <summary>
	/// Builds up while the vertical position barely changes, and forces a wing flap once it passes
	/// 55.
	/// </summary>
	private float checkWingflapStuck;
	private float yprevious;
	private bool checkyprevious;
	
	
	public float timeScale = 1;
	public float timerResetTimeScale;
	//BASE TOOLS
	
	void Start () {
		newPosition = Vector3.zero;
		controller = gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
		ownTransform = gameObject.transform;
		
		gameData = managerGameData.Instance;
		
	
		startingZ = gameObject.transform.position.z;
		
	}
	
	
	
	void Update () {
		
		
		//determine if the camera is even looking at this enemy
		
		float amountHeight, amountWidth;
		
		amountHeight = Mathf.Abs(transform.position.y-gameData.cameraManager.gameObject.transform.position.y);
		amountWidth = Mathf.Abs(transform.position.x-gameData.cameraManager.gameObject.transform.position.x);
		
		// 80 is under the 90 threshold, so a forced actor always counts as activated.
		if(forceProcessing){
			amountHeight = 80;
			amountWidth = 80;
		}
		
		if(amountWidth < 90 && amountHeight < 90){
			distanceActivated = true;
		}
		else{
			distanceActivated = false;
		}
		
		if(!gameData.gameLock){
			
			
		
			if(distanceActivated){
				
				if(timerResetTimeScale > 0){
					// Timers here count down 30 units per second, so a value of 15 lasts about
					// half a second; snapping to 0 below 1 lets later checks compare exactly
					// against 0.
					timerResetTimeScale -= 30*Time.deltaTime;
					
					if(timerResetTimeScale<1){
						timeScale = 1;
						timerResetTimeScale=0;
					}
				}
			
			//START GRAVITY APPLICATION
				processGravity = true;
				
			
				if(flying){
					processGravity = false;
					
					if(timerStopFlying > 0){
						timerStopFlying -= 30*Time.deltaTime;
						if(timerStopFlying < 1){
							timerStopFlying = 0;
						}	
					}
					
					if(flyWithWingFlap){
						
						if(timePreventWingFlap > 0){
							// When this expires, the actor gets a fixed upward speed of 28.
							timePreventWingFlap -= 30*Time.deltaTime*timeScale;
							
							if(timePreventWingFlap<1){
								timePreventWingFlap = 0;
								speedVertCurrent = 28;
							}
						}
						
						processGravity = true;
						
						bool performWingflap = false;
						float currentYpos = transform.position.y;
						
						if(Mathf.Abs(yprevious-currentYpos)<0.5f){
							//this is needed to prevent wingflap from constantly 
							//resetting seagull on lava or water or whatever
							checkWingflapStuck += 30*Time.deltaTime;
						}
						else{
							checkWingflapStuck = 0;
						}
						
						// The sample is refreshed every other frame, after the comparison, so the
						// comparison spans up to two frames of motion.
						if(checkyprevious){
							yprevious = currentYpos;
						}
						checkyprevious = !checkyprevious;
						// At 30 units per second, 55 means roughly 1.8 seconds of near-stillness;
						// the flap is forced and timerStopFlying is cleared so it can happen.
						if(checkWingflapStuck>55){
							checkWingflapStuck = 0;
							performWingflap = true;
							
							timerStopFlying = 0;
						}
						
						// A flap needs falling faster than -10, grounding or being stuck, and
						// needs no prevention timer running. A running stop timer pushes the actor
						// down at -10 instead, and a flap happens only below
						// gameFlyingTargetHeight.
						if(speedVertCurrent<-10 || controller.isGrounded || performWingflap){
							if(timePreventWingFlap == 0){
								if(timerStopFlying == 0){
									if(gameObject.transform.position.y<gameData.gameFlyingTargetHeight){
										speedVertCurrent = 24;
										actualSpeedVert = speedVertCurrent;
										performWingflap = false;
									}
								}
								else{
									speedVertCurrent = -10;
								}
							}
						}
					}
					else{
						processGravity = false;
					}
				}
			
			
				if(processGravity){
					performGravity();
				}
			
			
			
			// END GRAVITY
			
			
				
				
				performMovement();
				
			}
			
			else{
				
				speedHorzCurrent = 0;
				speedVertCurrent = 0;
				actualSpeedHorz = 0;
				actualSpeedVert = 0;
			}
			
			
		} //ends gameLock
		
		// Runs outside the gameLock check, so facing still updates while the game is locked.
		processFaceDirection();
	}
	
	
	
	void performMovement(){
		
		newPosition = Vector3.zero;
		
		// The easing is per frame rather than per second: horizontal closes 5% of the gap and
		// vertical 30%. For example, a vertical target of 24 from 0 goes 7.2, then 12.24.
		if(actualSpeedHorz<speedHorzCurrent){
			actualSpeedHorz += (speedHorzCurrent-actualSpeedHorz)*0.05f;
		}
		if(actualSpeedHorz>speedHorzCurrent){
			actualSpeedHorz -= (actualSpeedHorz-speedHorzCurrent)*0.05f;
		}
		
		if(actualSpeedVert<speedVertCurrent){
			actualSpeedVert += (speedVertCurrent-actualSpeedVert)*0.3f;
		}
		if(actualSpeedVert>speedVertCurrent){
			actualSpeedVert -= (actualSpeedVert-speedVertCurrent)*0.3f;
		}
		
		// Snaps to the target once within 0.05, so the easing actually finishes.
		if(actualSpeedHorz != speedHorzCurrent && Mathf.Abs(actualSpeedHorz-speedHorzCurrent)<0.05f){
			actualSpeedHorz = speedHorzCurrent;
		}
		
		if(actualSpeedVert != speedVertCurrent && Mathf.Abs(actualSpeedVert-speedVertCurrent)<0.05f){
			actualSpeedVert = speedVertCurrent;
		}
		
		
		newPosition.x = actualSpeedHorz;
		
		newPosition.y = actualSpeedVert;
		
		
		// Below startingZ, movez equals the gap; above it, movez is minus twice the gap (z three
		// above gives -6). Within 0.5 the transform is also set straight back to startingZ.
		if(lockToZ){
			if(gameObject.transform.position.z != startingZ){
				
				float movementAmount = Mathf.Abs(gameObject.transform.position.z-startingZ);
				if(gameObject.transform.position.z > startingZ){
					movementAmount *= -2*1;
				}
				
				
				float checkZ = Mathf.Abs(gameObject.transform.position.z - startingZ);
				if(checkZ < 0.5f && checkZ > 0){
					Vector3 newPos = gameObject.transform.position;
					newPos.z = startingZ;
					gameObject.transform.position = newPos;
				}
				movez = movementAmount;
				
			}
		}
		
		if(faceDirection == 0){
			newPosition.x *= -1;
		}
		
		newPosition.z = movez;
		
		// Uses gameData.deltaTime rather than Time.deltaTime, scaled by timeScale.
		controller.Move(newPosition*gameData.deltaTime*timeScale);
			
	}
	
	
	/// <summary>
	/// Reapplies the stored newPosition and movez without timeScale.
	/// </summary>
	void finalizeMovement(){
		newPosition.z = movez;
		controller.Move(newPosition*gameData.deltaTime);
	}
	
	
	/// <summary>
	/// Writes the scale only when it differs, and never while lockFaceDirection is set.
	/// </summary>
	void processFaceDirection(){
		
		
		if(faceDirection == 0 ){
			if(!lockFaceDirection){
				if(actorModel.transform.localScale.x != -1){
					Vector3 newScale = new Vector3(-1f, 1f, 1f);
					actorModel.transform.localScale = newScale;
				}
			}
				
		}
		else if(faceDirection == 1 ){
			if(!lockFaceDirection){
				if(actorModel.transform.localScale.x != 1){
					Vector3 newScale = new Vector3(1f, 1f, 1f);
					actorModel.transform.localScale = newScale;
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Pulls down at 60 per second until -20 for slowGravity or -30 otherwise; the last step can
	/// overshoot slightly, and a grounded actor keeps its speed.
	/// </summary>
	void performGravity(){

		if (!controller.isGrounded) {
			
			if(slowGravity == true){
				if (speedVertCurrent > -20) {
					speedVertCurrent -= 60 * gameData.deltaTime*timeScale;
				}
				
			}
			else{
				if (speedVertCurrent > -30) {
					speedVertCurrent -= 60 * gameData.deltaTime*timeScale;
				}
			}
		}
	
	}
	
	
	
	
	
	
	
}
