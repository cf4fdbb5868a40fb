/*
 * Patrols an enemy back and forth around the x it had at Start. While status is 0 or 1, it picks a
 * movement mode from its position and keeps setting face direction and max horizontal speed,
 * marking itself status 1. The mode only flips at the band edges, so it is held between them.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_moveLeftRight : MonoBehaviour {
	
	public bool strapToStartingPosition = true;
	float startingX;
	
	float distanceMoved;
	public float movementAmount = 			20;
	int movementMode;
	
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
		
		// Captured once: with startingX 100 and movementAmount 20, the mode switches to 1 below 80
		// and to 0 at 120 or more.
		startingX =				gameObject.transform.position.x;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameData.currentCamera != null){		
			if(!gameData.gameLock){							
				if(manager_actor.distanceActivated){							
					performRoutine();			
				}
			}
		}	
	}
	
	
	void performRoutine(){
		
		if(manager.status == 0 || manager.status == 1){
			
			Vector3 currentPosition = gameObject.transform.position;
		
			if(currentPosition.x < startingX - movementAmount){
				movementMode = 1;	
			}
			if(gameObject.transform.position.x >= startingX + movementAmount){
				movementMode = 0;
			}
			
			if(movementMode == 0){
				manager.status = 1;	
				manager_actor.faceDirection = 0;
				manager_actor.speedHorzCurrent = manager.charSpeedMax;
			}
			
			if(movementMode == 1){
				manager.status = 1;
				manager_actor.faceDirection = 1;
				manager_actor.speedHorzCurrent =  manager.charSpeedMax;
			}
		}		
	}	
}
