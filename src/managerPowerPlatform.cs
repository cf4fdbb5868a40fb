/*
 * A platform that a hero of activatingClass switches on through activatePlatform, which forces
 * that hero's attack and drops an attack-eater prop where the hero is. Once activated, the
 * platform waits out a start-up delay, spawns a white flash, then glides toward destinationPoint
 * and destroys walkBlock when it arrives. Update does nothing before activation or after finished,
 * and it pauses while the game is locked.
 */
using UnityEngine;

public class managerPowerPlatform : MonoBehaviour {
	private Vector3 targetPosition;
	public bool activated;
	public bool finished;
	public int activatingClass = 3;
	public bool useFixedSpeed;
	public Vector3 fixedMovementSpeed;
	
	//game
	private managerGameData gameData;
	
	public GameObject destinationPoint;
	public GameObject walkBlock;
	public GameObject mainPlatform;
	private float delayStartup = 40;

	// Use this for initialization
	void Start () {
		// The destination is read once here, so moving destinationPoint later does not change
		// where the platform goes.
		targetPosition = destinationPoint.transform.position;
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (activated) {
			if (!finished) {
				if (!gameData.gameLock) {
					// 40 units at 30 per second takes about 1.3 seconds. The delay is then set to
					// exactly 0, which is the value the movement check waits for.
					if (delayStartup > 0) {
						delayStartup -= (30 * Time.deltaTime);
						if (delayStartup < 1) {
							GameObject inEffect = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
							delayStartup = 0;
						}
					}
					if (destinationPoint != null && delayStartup == 0) {
						if (false == useFixedSpeed) {
							float xDif = targetPosition.x - gameObject.transform.position.x;
							float yDif = targetPosition.y - gameObject.transform.position.y;
							float zDif = targetPosition.z - gameObject.transform.position.z;
							Vector3 inMovement = new Vector3(xDif,yDif,zDif);
							// The speed is half the remaining gap per second, capped at 7 on each
							// axis: a gap of 20 moves at 7, a gap of 6 at 3, so the platform slows
							// as it nears the end.
							inMovement *= 0.5f;
							if (inMovement.x > 7) inMovement.x = 7;
							if (inMovement.y > 7) inMovement.y = 7;
							if (inMovement.z > 7) inMovement.z = 7;
							if (inMovement.x < -7) inMovement.x = -7;
							if (inMovement.y < -7) inMovement.y = -7;
							if (inMovement.z < -7) inMovement.z = -7;
							gameObject.transform.Translate(inMovement*Time.deltaTime);
						}
						// Arriving within 2 units ends the movement for good.
						if (Vector3.Distance(gameObject.transform.position,targetPosition)<2) {
							finished = true;
							Destroy (walkBlock.gameObject);
						}
					}
				}
			}
		}
	}
	
	public void activatePlatform (managerHero inHero,managerAIHero inHeroAI) {
		if (inHero.charClass == activatingClass && !activated) {
			inHeroAI.forcePerformAttack();
			activated = true;

			GameObject inNutParticle = Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
			inNutParticle.transform.position = inHeroAI.gameObject.transform.position;
		}
	}
}
