/*
 * Turns an incoming attack into a one-shot falling rock. When an object tagged "Attack" enters the
 * trigger and the trap has not yet fired, the attack is destroyed and createTrapItem spawns a
 * rock-property attack at a point saved in Start. The `activated` flag latches, so the trap fires
 * at most once. Start must run before any trigger, because it fills creationLocation and gameData.
 */
using UnityEngine;

public class managerArcherTrap : MonoBehaviour 
{
	public GameObject creationLocationObject;
	private Vector3 creationLocation;
    public int dropItem = 1;
    public int forceDirection = -1;
	public bool activated;
	
	public GameObject triggerObject;
	
	private managerGameData gameData;
		
	// Use this for initialization
	void Start () 
	{	
		// The position is read once here, so moving creationLocationObject later does not move the
		// spawn point.
		creationLocation = creationLocationObject.transform.position;
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () 
	{		
	}
	
	void OnTriggerEnter(Collider collision) 
	{	
		// An attack arriving after activation passes through and is not destroyed.
		if(!activated && collision.gameObject.tag == "Attack")
		{
			Destroy(collision.gameObject);	
			createTrapItem();
		}
	}
	
	void createTrapItem()
	{
		// This is set before the dropItem check, so a dropItem other than 1 or 2 disarms the trap
		// without spawning anything.
		activated = true;
		
		if(dropItem == 1 || dropItem == 2)
		{				
			// Spawn a new item.
			GameObject new_item = Instantiate(Resources.Load("Gameplay/Combat/Attack")) as GameObject; 
			managerAttackZone manager_attackzone = new_item.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
			managerAttackController manager_attackcontroller = new_item.GetComponent(typeof(managerAttackController)) as managerAttackController;
			
			// Set neutral
			triggerObject.gameObject.tag = "Untagged";
			
			// Move to location.
			new_item.transform.position = creationLocation;
			
			// Reset the attack zone's attributes.
			manager_attackzone.attackOrientation = 0;
			// This 0 is overwritten a few lines down; the spawned rock ends with strength 2.
			manager_attackzone.attackStrength = 0;
			manager_attackzone.attackPropertyArrow = 0;
			manager_attackzone.attackPropertyExplosive = 0;
			manager_attackzone.attackPropertyFire = 0;
			manager_attackzone.attackPropertyHammer = 0;
			manager_attackzone.attackPropertyLightning = 0;
			manager_attackzone.attackPropertySword = 0;
			manager_attackzone.attackPropertyTrident = 0;
			manager_attackzone.attackPropertyRock = 1;
			manager_attackzone.attackPropertyEnergy = 0;
			manager_attackzone.attackPropertyLance = 0;
			manager_attackzone.attackPropertyShield = 0;
			manager_attackzone.attackDirection = 0;
			manager_attackzone.attackStrength = 2;
	
			// Give an initial push.
			Vector3 push_direction = new Vector3(0, 0, 0);			
			
			// Play sound.
			gameData.playSoundEffect(6);
			
			// Set texture.
			manager_attackcontroller.setTexture(gameData.list_playerAttackTextures[0]);
				
			// Set health.
			manager_attackzone.attackHealth = 1;
			
			// Set the life span of the item.
			manager_attackcontroller.timerLifespan = 30;
			
			// Set movement values.
			manager_attackcontroller.movement = push_direction;
			// The item starts with zero movement, so this gravity cap is all that moves it.
			manager_attackcontroller.gravityMax = -40;
			
			// This overrides the texture set above: dropItem 1 uses index 4 and dropItem 2 uses
			// index 3.
			if(dropItem == 1)
			{
				manager_attackcontroller.setTexture(gameData.list_playerAttackTextures[4]);
			}
			
			if(dropItem == 2)
			{
				manager_attackcontroller.setTexture(gameData.list_playerAttackTextures[3]);
			}			
		}
	}
}
