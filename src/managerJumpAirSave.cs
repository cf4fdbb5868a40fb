using UnityEngine;

/// <summary>
/// Leaving this trigger gives a class 6 hero a full jump's vertical speed, letting it jump again in
/// midair.
/// </summary>
public class managerJumpAirSave : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerExit(Collider collision) {
	
		if(collision.gameObject.tag == "Player"){
			managerHero heroData = collision.gameObject.GetComponent(typeof(managerHero)) as managerHero;
			if(heroData && heroData.charClass == 6)
			{
				heroData.manager_actor.speedVertCurrent = heroData.charJumpMax;
			}
		}
		
	}
}
