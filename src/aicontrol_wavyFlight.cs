/*
 * Makes an enemy bob vertically within movementAmount of the y it had at Start, since startingY is
 * overwritten there. While status is 0 or 1, the mode flips at the band edges and status is set to
 * 1. Mode 0 sets a negative vertical speed and mode 1 a positive one.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_wavyflight : MonoBehaviour {
	
	
	public float startingY;
	public float movementAmount = 3;
	public float movementSpeed = 	2;
	
	public int movementStyle = 0;
	int movementMode = 				0;				
		
	private managerActor manager_actor;
	private managerEnemy manager;
	private managerGameData gameData;
	
	// Use this for initialization
	void Start () {
	
		manager				= gameObject.GetComponent(typeof(managerEnemy)) 	as 	managerEnemy;
		manager_actor		= gameObject.GetComponent(typeof(managerActor))  	as 	managerActor;	
		gameData			= managerGameData.Instance;
		
		startingY 		=	  	gameObject.transform.position.y;
		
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
			
			float currentY = gameObject.transform.position.y;
		
			if(currentY < startingY - movementAmount){
				movementMode = 1;	
			}
			if(currentY >= startingY + movementAmount){
				movementMode = 0;
			}
			
			if(movementMode == 0){
				manager.status = 					1;	
				if(movementStyle == 0){
					// Style 0 scales with distance from the lower edge: with startingY 0, amount 3
					// and speed 2, this gives -16 at y 3 and -4 at y -3, easing off as it falls.
					manager_actor.speedVertCurrent = 	Mathf.Abs((currentY + movementAmount) - startingY) * -1 * movementSpeed - 4;
				}
				if(movementStyle == 1){
					// Style 1 scales with distance from startingY: with the same settings, this
					// gives -7 at y 3 and -1 at the centre.
					manager_actor.speedVertCurrent = 	Mathf.Abs((currentY) - startingY) * -1 * movementSpeed - 1;
				}
			}
			
			if(movementMode == 1){
				manager.status = 					1;
				if(movementStyle == 0){
					manager_actor.speedVertCurrent =  	Mathf.Abs(startingY + movementAmount - (currentY)) * 	1 * movementSpeed+ 4;
				}
				if(movementStyle == 1){
					manager_actor.speedVertCurrent =  	Mathf.Abs((currentY) - startingY) * 	1 * movementSpeed+ 1;
				}
			}
		}		
	}	
}
