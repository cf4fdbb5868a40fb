/*
 * At Start, copies each hero reference set in the Inspector into the matching slot of the shared
 * managerGameData and stores how many were set.
 */
using UnityEngine;

public class managerHeroGameDataSetter : MonoBehaviour {

	public managerHero hero1;
	public managerHero hero2;
	public managerHero hero3;
	public managerHero hero4;

    private managerGameData gameData;

	// Use this for initialization
	void Start () {
        gameData = managerGameData.Instance;
		
		// This counts assigned slots, not the highest slot: with only hero1 and hero3 set, the
		// count is 2.
		int numOfHero = 0;
		if (hero1 && hero1 != null){
			gameData.manager_hero1 = hero1;
			numOfHero++;
		}
		if (hero2&& hero2 != null){
			gameData.manager_hero2 = hero2;
			numOfHero++;
		}
		if (hero3&& hero3 != null){
			gameData.manager_hero3 = hero3;
			numOfHero++;
		}
		if (hero4&& hero4 != null){
			gameData.manager_hero4 = hero4;
			numOfHero++;
		}
		//global
		gameData.numberOfHeroes = numOfHero;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
