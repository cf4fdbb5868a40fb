/*
 * Forces a hero's attack on contact. Each time a player collider whose root carries a
 * managerAIHero of class heroJobRequirements enters, forcePerformAttack is called and health drops
 * by one, so health 1 triggers only once.
 */
using UnityEngine;

public class managerPerformAttackForcer : MonoBehaviour {

	public int heroJobRequirements = -1;
	public int health = 1;

	public bool activated = true;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider collision) {
		
		if(health > 0){
		
			if(collision.gameObject.tag == "Player")
			{
				managerAIHero hero_AI_data = collision.gameObject.transform.root.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
				if(hero_AI_data && hero_AI_data.manager.charClass == heroJobRequirements)
				{
					hero_AI_data.forcePerformAttack();
					health -= 1;
				}
			}
		
		}
		
	}
}
