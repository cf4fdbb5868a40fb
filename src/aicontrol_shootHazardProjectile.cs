/*
 * Fires a hazard prefab on a timer while the component is activated, the actor is
 * distance-activated and the enemy is not in status 5. Each shot loads the named prefab from
 * Resources and places it on the shooter. It mirrors the projectile's offset and horizontal
 * movement by the shooter's face direction and copies that facing onto the projectile's
 * managerHazard. Unless ignoreDamage is set, status 3 keeps resetting the timer, so no shot fires
 * during recoil.
 */
using UnityEngine;
using System.Xml.XPath;
using System.Xml.Serialization;

public class aicontrol_shootHazardProjectile : MonoBehaviour {

	public bool ignoreDamage;
	private bool playedSFX;
	
	public int playSFX = -1;	
	public Vector3 startingOffset;
	public Vector3 movementSpeed;
	public Vector3 rotationSpeed;	
	
	public bool deactivatable = true;
	public bool activated = 	true;
	public int projectileID=	1;
	public float shootDelayTime = 10;
	public string projectilePrefabName = "hazard_fireball";
	/// <summary>
	/// Starts at 10 rather than shootDelayTime, so the first shot comes about 0.3 seconds after
	/// activation at full time scale.
	/// </summary>
	private float timerDelayAttack = 10;
	
	private managerActor manager_actor;
	private managerEnemy manager;
	private managerGameData gameData;

	// Use this for initialization
	void Start () {
		gameData = 			managerGameData.Instance;		
		manager_actor = 	gameObject.GetComponent(typeof(managerActor)) 		as 	managerActor;	
		manager =			gameObject.GetComponent(typeof(managerEnemy)) 		as 	managerEnemy;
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
				
		if(activated){
			
			if(manager.status != 5){

				if(!ignoreDamage){
					if(manager.status == 3){
						timerDelayAttack = shootDelayTime;
					}
				}
				

				// Scaled by the actor's timeScale: at 0.2, a delay of 10 needs 9 units at 6 per
				// second, about 1.5 seconds.
				timerDelayAttack -= 30 * gameData.deltaTime * manager_actor.timeScale;						
				if(timerDelayAttack < 1){
					Vector3 offsetVariable = 						startingOffset;
					Vector3 movementVariable = 						movementSpeed;
										
					if(playSFX > -1){
						gameData.playSoundEffect(playSFX);	
					}
					
					timerDelayAttack = shootDelayTime;
					GameObject hazardProjectile = 					Instantiate(Resources.Load("Gameplay/Props/" + projectilePrefabName)) 	as 	GameObject;	
					hazardProjectile.transform.position = 			gameObject.transform.position;
								
					managerHazard managerHazardInvis = 				hazardProjectile.GetComponent(typeof(managerHazard)) as 	managerHazard;
				
					// Face 0 negates both the x offset and the x movement; face 1 keeps them; any
					// other value keeps the prefab's movement and an unmirrored offset.
					if(manager_actor.faceDirection == 0){
						offsetVariable.x = offsetVariable.x * -1;
						managerHazardInvis.movement = new Vector3(movementVariable.x * -1, 0,0 );
					}
					if(manager_actor.faceDirection == 1){
						managerHazardInvis.movement = new Vector3(movementVariable.x, 0,0 );
					}
					
					if(managerHazardInvis.gravityMax == 0){
						managerHazardInvis.gravityMax = movementVariable.y;
					}				
					
					managerHazardInvis.faceDirection = 				manager_actor.faceDirection;				
					hazardProjectile.transform.Translate(new Vector3(offsetVariable.x, offsetVariable.y, offsetVariable.z));
				}
			}			
		}
	
	}	
}
