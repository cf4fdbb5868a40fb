/*
 * Moves an enemy in one fixed facing, in bursts. While the game is unlocked, the actor is
 * distance-activated and the enemy status is 0 or 1, it runs at charSpeedMax until it has covered
 * about movementAmount units. It then stops and waits before the next burst.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_moveDirection : MonoBehaviour {
	
	float distanceMoved;
	public float movementAmount = 			20;
	
	public float timeToWaitBetweenMovement = 30;
	private float timerDelayMovement;
	
	//0 is right, 1 is left
	public int directionToFace = 			0;	
	
	private managerActor	manager_actor;
	private managerEnemy	manager;
	private managerAIEnemy	manager_ai;
	private managerGameData	gameData;
	
	// Use this for initialization
	void Start () {
	
		manager				= gameObject.GetComponent(typeof(managerEnemy)) 	as 	managerEnemy;
		manager_ai			= gameObject.GetComponent(typeof(managerAIEnemy)) 	as 	managerAIEnemy;	
		manager_actor		= gameObject.GetComponent(typeof(managerActor))  	as 	managerActor;	
		gameData			= managerGameData.Instance;
		
		distanceMoved = 		0;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!gameData.gameLock){							
			if(manager_actor.distanceActivated){						
				performRoutine();			
			}
		}
	
	}
	
	
	void performRoutine(){
		
		if(manager.status == 0 || manager.status == 1){
			manager_actor.faceDirection = directionToFace;
			
			if(timerDelayMovement == 0){
				manager_actor.speedHorzCurrent = manager.charSpeedMax;
				
				// Distance is estimated from charSpeedMax times frame time rather than read from
				// the transform, so collisions do not shorten the run.
				distanceMoved += manager.charSpeedMax * Time.deltaTime;
				if(distanceMoved >= movementAmount){
					manager_actor.speedHorzCurrent = 0;
					distanceMoved = 0;	
				
					timerDelayMovement = timeToWaitBetweenMovement;
				}
			}else{
				
				// Counts down 30 units per second, so the default 30 lasts just under one second;
				// snapping values below 1 to 0 lets the zero test above resume movement.
				timerDelayMovement -= 30 * Time.deltaTime;
				if(timerDelayMovement < 1){
					timerDelayMovement = 0;	
				}
				
			}
		}		
	}	
}
