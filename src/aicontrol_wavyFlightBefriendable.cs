/*
 * Applies the same vertical bobbing around the Start y as the enemy flight script, but reads and
 * writes status on a managerFriendlyBeast instead of a managerEnemy. Motion runs only while that
 * status is 0 or 1, and each run sets it to 1.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_wavyflightBefriendable : MonoBehaviour {
	
	
	public float startingY;
	public float movementAmount = 3;
	public float movementSpeed = 	2;
	
	public int movementStyle = 0;
	int movementMode = 				0;				
		
	private managerActor manager_actor;
	private managerFriendlyBeast manager;
	private managerGameData gameData;
	
	// Use this for initialization
	void Start () {
	
		manager				= gameObject.GetComponent(typeof(managerFriendlyBeast)) 	as 	managerFriendlyBeast;
		manager_actor		= gameObject.GetComponent(typeof(managerActor))  				as 	managerActor;	
		gameData			= managerGameData.Instance;
		
		// Any startingY set in the inspector is replaced here, so the band is centred on the spawn
		// height.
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
					manager_actor.speedVertCurrent = 	Mathf.Abs((currentY + movementAmount) - startingY) * -1 * movementSpeed - 4;
				}
				if(movementStyle == 1){
					manager_actor.speedVertCurrent = 	Mathf.Abs((currentY) - startingY) * -1 * movementSpeed - 1;
				}
			}
			
			if(movementMode == 1){
				manager.status = 					1;
				if(movementStyle == 0){
					// Rising in style 0 slows as it nears the top edge: with startingY 0, amount 3
					// and speed 2, this gives 16 at y -3 and 4 at y 3.
					manager_actor.speedVertCurrent =  	Mathf.Abs(startingY + movementAmount - (currentY)) * 	1 * movementSpeed+ 4;
				}
				if(movementStyle == 1){
					// Style 1 rises fastest far from startingY: 7 at y -3 and 1 at the centre.
					manager_actor.speedVertCurrent =  	Mathf.Abs((currentY) - startingY) * 	1 * movementSpeed+ 1;
				}
			}
		}		
	}	
}
