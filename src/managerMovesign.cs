/*
 * Steers idle characters that pass through it. Player heroes found in gameData's hero slots get
 * overrideFollowMainHero set, and those with no nearest enemy and no follow-movement override are
 * turned to face moveDirection. Befriendable beasts with no nearest enemy are turned the same way.
 * Leaving the trigger clears the follow override.
 */
using UnityEngine;

public class managerMovesign : MonoBehaviour {
	
	/// <summary>
	/// Reset to 12 whenever it drops below 1, so it never reaches zero. The trigger only acts while
	/// it reads exactly 12, which is true before the first decrement and right after each reset,
	/// about once every 0.37 s.
	/// </summary>
	private float timerWaitAlternate = 12;
	
	public int moveDirection = 1;

	private managerGameData gameData;



	// Use this for initialization
	void Start () {
		
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(timerWaitAlternate > 0){
			timerWaitAlternate -= 30* Time.deltaTime;
			if(timerWaitAlternate < 1)
			{timerWaitAlternate = 12;}
			}

	}
	
	
	
	void OnTriggerStay(Collider collision) {
	
	
		// A nonzero forceMoveDirection disables only the hero steering; the beast branch below
		// still runs.
		if(gameData.forceMoveDirection == 0)
		{
	
			if(collision.gameObject.tag == "Player" && timerWaitAlternate == 12)
			{
				
				managerHero hero_data = null;
				
				// Because of the hero_data == null test, the first slot whose object is the
				// collider wins. Comparing with false uses Unity's object-to-bool check, so
				// destroyed slots are skipped.
				if(gameData.manager_hero1 != null && gameData.manager_hero1 != false && hero_data == null && collision.gameObject == gameData.manager_hero1.gameObject)
				{hero_data = gameData.manager_hero1;}
				
				if(gameData.manager_hero2 != null && gameData.manager_hero2 != false && hero_data == null && collision.gameObject == gameData.manager_hero2.gameObject)
				{hero_data = gameData.manager_hero2;}
				
				if(gameData.manager_hero3 != null && gameData.manager_hero3 != false && hero_data == null && collision.gameObject == gameData.manager_hero3.gameObject)
				{hero_data = gameData.manager_hero3;}
				
				if(gameData.manager_hero4 != null && gameData.manager_hero4 != false && hero_data == null && collision.gameObject == gameData.manager_hero4.gameObject)
				{hero_data = gameData.manager_hero4;}
				
				// this is an override, the idle AI will always come back to the main hero when it passes
				
				
				if(hero_data != null && hero_data != false)
				{
					hero_data.overrideFollowMainHero = true;
					if(hero_data.nearestEnemy == null && hero_data.overrideFollowMovementSign == 0)
					{
						managerAIHero hero_AI_data = collision.GetComponent(typeof(managerAIHero)) as managerAIHero;
						if(hero_AI_data != null && hero_AI_data != false)
						{
							hero_AI_data.manager_actor.faceDirection = moveDirection;
						}
					}
				}
				
			}
		}
			
			
		if(collision.gameObject.tag == "Befriendable" && timerWaitAlternate == 12)
		{
			
			managerFriendlyBeast friendBeast_AI_data = collision.GetComponent(typeof(managerFriendlyBeast)) as managerFriendlyBeast;
			if(friendBeast_AI_data != null && friendBeast_AI_data != false)
			{
				if(friendBeast_AI_data.nearestEnemy == null)
				{
					friendBeast_AI_data.manager_actor.faceDirection = moveDirection;
				}
			}
			
		}
	}
	
	void OnTriggerExit(Collider collision) {
	
		if(collision.gameObject.tag == "Player")
		{
				managerAIHero hero_AI_data = collision.GetComponent(typeof(managerAIHero)) as managerAIHero;
				if(hero_AI_data != null && hero_AI_data != false)
				{
					hero_AI_data.manager.overrideFollowMainHero = false;
					// On exit the facing change is repeated without the timer gate, so a hero
					// leaving the sign still ends up facing moveDirection.
					if(hero_AI_data.manager.nearestEnemy == null && hero_AI_data.manager.overrideFollowMovementSign == 0)
					{
						hero_AI_data.manager_actor.faceDirection = moveDirection;
					}
				}
		}
		
	}
}
