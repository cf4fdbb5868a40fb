/*
 * While a player overlaps the ladder, their actor is pushed upward at vertical speed 14 on every
 * physics step, and their horizontal speed is zeroed too when the ladder's quaternion z component
 * is 0.
 */
using UnityEngine;

public class managerLadder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
	void OnTriggerStay(Collider collision) {
		
		
		if(collision.gameObject.tag == "Player")
		{
			managerAIHero hero_AI_data = collision.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
			if(hero_AI_data)
			{
				if(this.transform.rotation.z == 0)
				{
					hero_AI_data.manager_actor.speedHorzCurrent = 0;
				}
				hero_AI_data.manager_actor.speedVertCurrent = 14;
			}
		}
	}
	
	
}
