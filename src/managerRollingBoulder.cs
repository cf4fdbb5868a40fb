/*
 * A boulder that stays still until activated, then rolls at speedHorz through its managerActor,
 * spins actorModel and switches its hazard on. Touching an object tagged BoulderStopper halts it
 * and switches the hazard off for the rest of its life. Another object whose root is named
 * hazard_rollingBoulder activates it with a sound, and other code can also set activated.
 */
using UnityEngine;

public class managerRollingBoulder : MonoBehaviour {
	
	private managerActor manager_actor;
	private managerHazard manager_hazard;
	public float speedHorz = 0;
	public GameObject actorModel;
	public managerGameData gameData;
	
	public bool activated;
	public bool stopped;

	// Use this for initialization
	void Start () {
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		manager_hazard = gameObject.GetComponent(typeof(managerHazard)) as managerHazard;
		gameData = managerGameData.Instance;
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "BoulderStopper") {
			if (!stopped) {
				stopped = true;
				manager_hazard.activated = false;
			}
		}
		
		// Comparing roots keeps the boulder's own colliders from activating it.
		if (collision.transform.root.gameObject != gameObject.transform.root.gameObject) {
			if (collision.transform.root.gameObject.name == "hazard_rollingBoulder") {
				if (!activated) {
					gameData.playSoundEffect(29);//Boulder sound
					activated = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameData.gameLock) {
			if (activated) {
				if (!stopped) {//halt boulder if required
					if (!manager_hazard.activated) manager_hazard.activated = true;
					manager_actor.speedHorzCurrent = speedHorz;
					// The model turns -8 degrees about Z per second for each unit of speed, so a
					// speedHorz of 10 spins it at -80 degrees per second.
					float inOffset = -8 * Time.deltaTime * speedHorz;
					manager_actor.flying = false;
					
					if (actorModel != null) {
						actorModel.transform.Rotate(new Vector3(0,0,inOffset));
					}
				}else{
					manager_actor.speedHorzCurrent = 0;
					manager_actor.flying = true;
				}
			}else{//Wait Until Activator touched
				manager_actor.speedHorzCurrent = 0;
				manager_actor.flying = true;
			}
		}
	}
}
