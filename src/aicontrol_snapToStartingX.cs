/*
 * Keeps an enemy moving at max speed while it is on one side of its Start x and stops it on the
 * other side. With forceFaceDirection 0 it moves while x is at or above startingX; with 1 it moves
 * while x is below. It ignores enemy status, and a forceFaceDirection other than 0 or 1 does
 * nothing.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_snapToStartingX : MonoBehaviour {

	
	//0 is right, 1 is left
	public int forceFaceDirection = 	0;	
	
	private managerGameData gameData;
	private managerActor	manager_actor;
	private managerEnemy	manager;
	private managerAIEnemy	manager_ai;
	private int movementMode;
	private float startingX;
	
	
	// Use this for initialization
	void Start () {
	
		gameData			= 	managerGameData.Instance;
		manager				= 	gameObject.GetComponent(typeof(managerEnemy)) 		as 		managerEnemy;
		manager_ai			= 	gameObject.GetComponent(typeof(managerAIEnemy)) 	as 		managerAIEnemy;	
		manager_actor		= 	gameObject.GetComponent(typeof(managerActor))  		as 		managerActor;	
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
		
			if(forceFaceDirection == 0){
				Vector3 currentPosition = 					gameObject.transform.position;

				// Equality counts as the moving side here, so an enemy exactly at its start keeps
				// moving with face 0 but stops with face 1.
				if(currentPosition.x >= startingX){				
					manager_actor.faceDirection = 			0;
					manager_actor.speedHorzCurrent = 		manager.charSpeedMax;
				}else{
					manager_actor.speedHorzCurrent = 0;
				}				
			}
			
			if(forceFaceDirection == 1){
				if(gameObject.transform.position.x < startingX){				
					manager_actor.faceDirection = 			1;
					manager_actor.speedHorzCurrent = 		manager.charSpeedMax;
				}else{
					manager_actor.speedHorzCurrent = 0;
				}
			}
	}	
}
