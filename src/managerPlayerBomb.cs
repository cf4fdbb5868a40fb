/*
 * A hopping bomb that explodes when its countdown runs out, or earlier if it touches something
 * whose root is tagged Enemy. On each unlocked frame it hops whenever it is grounded and loses 30
 * lifespan units per second, so the default 80 lasts about 2.6 seconds. Detonation spawns an
 * explosive attack zone where the bomb is, plus explosion and smoke effects.
 */
using UnityEngine;

public class managerPlayerBomb : MonoBehaviour {

	public managerActor manager_actor;
	private managerGameData gameData;
	public float detonateLifespan = 80;
	private bool detonated;

	// Use this for initialization
	void Start () {
		
		// The managerActor on this object supplies the ground check, the vertical speed used for
		// hopping and the facing given to the attack.
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		gameData = managerGameData.Instance;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!gameData.gameLock) {
			attemptHop();

			detonateLifespan -= (30*gameData.deltaTime);
			if (detonateLifespan < 1) detonate();
		}
	}

	void attemptHop () {
		if (manager_actor.controller.isGrounded) manager_actor.speedVertCurrent = 25;
	}

	void detonate () {
		// Goes off once, though several enemy colliders may touch it before the destroy.
		if (detonated) return;
		detonated = true;
		gameData.playSoundEffect(13);
		// Unity destroys the object at the end of the frame, so the lines below can still read
		// this bomb's transform and actor.
		Destroy(gameObject);

		GameObject inAttack = Instantiate(Resources.Load("Gameplay/Combat/Attack")) as GameObject;
		managerAttackZone zoneBase = inAttack.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
		managerAttackController zoneController = inAttack.GetComponent(typeof(managerAttackController)) as managerAttackController;
		
		zoneBase.attackDirection = manager_actor.faceDirection;
		Vector3 inPosition = gameObject.transform.position;
		inAttack.transform.localScale = new Vector3(2.4f,2.4f,2.4f);
		inAttack.transform.position = inPosition;
		zoneBase.attackHealth = 5;
		
		//CREATE EXPLOSION
		GameObject inGeodeParticle = Instantiate(Resources.Load("Gameplay/Effects/EffectExplode")) as GameObject;
		// The explosion appears 9 up and 2 along Z from the bomb, and the smoke another 4 along Z.
		inPosition.y += 9;
		inPosition.z += 2;
		inGeodeParticle.transform.position = inPosition;
		
		//CREATE EXPLOSION SMOKE
		GameObject inBreakSmoke = Instantiate(Resources.Load("Gameplay/Effects/EffectExplodeSmoke")) as GameObject;
		inPosition.z += 4;
		inBreakSmoke.transform.position = inPosition;
		
		zoneBase.attackPropertyExplosive = 1;
		zoneBase.attackStrength = 2;
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.transform.root.tag == "Enemy") {
			detonate ();
		}
	}
}
