/*
 * A pickup that fires a spinning rock projectile, forces the hero's attack and removes itself.
 * This happens when it is touched by a Player-tagged object whose root has a managerAIHero with
 * charClass equal to usableClass and status 0 or 1. Enter and stay run the same test, so a hero
 * already overlapping it can still use it once the status becomes 0 or 1. A forceFaceDirection of
 * -1 leaves the facing alone; any other value sets both the hero's facing and the attack
 * direction.
 */
using UnityEngine;

public class managerWindmillShuriken : MonoBehaviour {
	
	private managerGameData gameData;
	public int usableClass = 4;
	public int forceFaceDirection = -1;
	
	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		// Values above 1 become 1. Only a value of 0 sends the projectile toward -X.
		if (forceFaceDirection>1) forceFaceDirection = 1;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Player") {
			managerAIHero inManager = collision.gameObject.transform.root.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
			if (inManager) {
				if (inManager.manager.charClass == usableClass) {
					if (inManager.manager.status == 0 || inManager.manager.status == 1) {//TOUCH GUARD FIRST
						createProjectile(inManager);
						inManager.forcePerformAttack();
						Destroy (gameObject);
					}
				}
			}
		}
	}
	
	void OnTriggerStay (Collider collision) {
		if (collision.gameObject.tag == "Player") {
			managerAIHero inManager = collision.gameObject.transform.root.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
			if (inManager) {
				if (inManager.manager.charClass == usableClass) {
					if (inManager.manager.status == 0 || inManager.manager.status == 1) {//TOUCH GUARD FIRST
						createProjectile(inManager);
						inManager.forcePerformAttack();
						Destroy (gameObject);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The attack spawns 8 up and 1 toward -Z from the pickup. Every property is cleared except
	/// rock, and the strength ends at 3. It flies 80 units per second along X with no gravity, has
	/// a lifespan of 40 and health 1, is scaled by 1.3, spins at -800 about Z and uses the sixth
	/// player attack texture.
	/// </summary>
	void createProjectile (managerAIHero managerai) {
		GameObject inAttack = Instantiate(Resources.Load("Gameplay/Combat/Attack")) as GameObject;
		managerAttackZone zoneBase = inAttack.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
		managerAttackController zoneController = inAttack.GetComponent(typeof(managerAttackController)) as managerAttackController;
		
		inAttack.transform.position = gameObject.transform.position;
		inAttack.transform.Translate(0,8,-1);
		zoneBase.attackOrientation = 0;
		zoneBase.attackStrength = 0;
		zoneBase.attackPropertyArrow = 0;
		zoneBase.attackPropertyExplosive = 0;
		zoneBase.attackPropertyFire = 0;
		zoneBase.attackPropertyHammer = 0;
		zoneBase.attackPropertyLightning = 0;
		zoneBase.attackPropertySword = 0;
		zoneBase.attackPropertyTrident = 0;
		zoneBase.attackPropertyRock = 1;
		zoneBase.attackPropertyEnergy = 0;
		zoneBase.attackPropertyLance = 0;
		zoneBase.attackPropertyShield = 0;
		if (forceFaceDirection != -1) {
			managerai.manager_actor.faceDirection = forceFaceDirection;
			zoneBase.attackDirection = forceFaceDirection;
		}
		zoneBase.attackStrength = 3;
		// With forceFaceDirection at -1 the projectile always flies toward +X, whatever way the
		// hero faces.
		Vector3 movement = new Vector3(80,0,0);
		if (forceFaceDirection == 0) movement = new Vector3(-80,0,0);
		gameData.playSoundEffect(6);
			zoneBase.attackHealth = 1;
			zoneController.timerLifespan = 40;
			zoneController.movement = movement;
			zoneController.gravityMax = 0;
			zoneController.setTexture(gameData.list_playerAttackTextures[5]);
			Vector3 inScale = inAttack.transform.localScale;
			inScale *= 1.3f;
			inAttack.transform.localScale = inScale;
			zoneBase.rotationSpeed = new Vector3(0,0,-800);

	}
}
