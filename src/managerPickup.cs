/*
 * Grants a pickup's effect when pickupItem is called. ID 1 adds gold, 2 heals every filled hero
 * slot by 1 up to its maximum, 3 refills every filled slot, and 4 records a wyvernite fragment,
 * spawns flash and message prefabs and saves. Each of these IDs destroys the pickup afterwards. A
 * fragment pickup removes itself at Start if its fragment is already recorded, and its graphic
 * spins while the game is unlocked.
 */
using UnityEngine;

public class managerPickup : MonoBehaviour {

	
	/// <summary>
	/// Value 4, not in the list below, marks a wyvernite fragment, with subID as its index in
	/// list_wyvernFragments.
	/// </summary>
	public int pickupID = 1;
	
	// 1 gold
	// 2 health up 1
	// 3 health up max
	
	
	
	public int subID;
	
	
	// managers
	private managerGameData gameData;
	
	// Use this for initialization
	void Start () {
	
	
		gameData = managerGameData.Instance;
	
		
		// subID 9 skips both the clamp and the already-collected check, so such a pickup always
		// appears.
		if(pickupID == 4 && subID != 9)
		{
			// Clamping keeps the index within entries 0 to 6; for example subID 8 becomes 6 and -2
			// becomes 0.
			if(subID < 0)
			{subID = 0;}
			
			if(subID > 6)
			{subID = 6;}
			
			// An entry of 1 means the fragment was collected, which pickupItem sets below, so the
			// pickup is not offered again.
			if(gameData.list_wyvernFragments[subID] == 1)
			{
				Destroy(this.gameObject);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
		// Comparing with false uses Unity's object-to-bool check, so a missing or destroyed
		// graphic is skipped.
		if(graphic != false && gameData.gameLock == false && pickupID == 4)
		{
			graphic.transform.Rotate(0, 0, -100 * Time.deltaTime);
		}
	
	}

	public GameObject graphic;


/// <summary>
/// The branches are independent ifs, and those for IDs 1 to 4 end with Destroy, which Unity defers
/// to the end of the frame, so any code after it still runs. An unknown ID does nothing and the
/// pickup stays.
/// </summary>
public void pickupItem(managerHero targetHero)
{
	
	
		if(pickupID == 1)
		{
			//play sound
			gameData.playSoundEffect(18);
			
			
			// Gold is a plain counter with no cap here.
			gameData.currentGold += 1;
			Destroy(this.gameObject);
		}
		
		
		
		// Healing is applied to all four hero slots in gameData rather than to targetHero alone.
		if(pickupID == 2)
		{
			//play sound
			gameData.playSoundEffect(18);
			
			
			// The != false test, through Unity's bool conversion, skips empty or destroyed slots.
			if(gameData.manager_hero1 != false){
				gameData.manager_hero1.charHealthCurrent += 1;
				
				// Clamp example: health 3 of max 3 rises to 4 and is set back to 3, so the pickup
				// is still consumed and its effects still play at full health.
				if(gameData.manager_hero1.charHealthCurrent > gameData.manager_hero1.charHealthMax)
				{gameData.manager_hero1.charHealthCurrent = gameData.manager_hero1.charHealthMax;}
				
				// The heal effect is placed on the hero, then moved 3 up and -3 on z in its own
				// space.
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero1.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero1.transform.position;
				// Parenting keeps the eat effect attached to the hero as the hero moves.
				eatEffect.transform.parent = gameData.manager_hero1.gameObject.transform;
				
				// armor
				if(gameData.manager_hero1.charClass == 11)
				{gameData.manager_hero1.timerWyverniteArmorEatsHealth = 260;}
				
			}
			
			// Slots 2 to 4 repeat the slot 1 steps, so a change to one block needs the same change
			// in the others.
			if(gameData.manager_hero2 != false){
				gameData.manager_hero2.charHealthCurrent += 1;
				
				if(gameData.manager_hero2.charHealthCurrent > gameData.manager_hero2.charHealthMax)
				{gameData.manager_hero2.charHealthCurrent = gameData.manager_hero2.charHealthMax;}
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero2.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero2.transform.position;
				eatEffect.transform.parent = gameData.manager_hero2.gameObject.transform;
				
				// armor
				if(gameData.manager_hero2.charClass == 11)
				{gameData.manager_hero2.timerWyverniteArmorEatsHealth = 260;}
			}
			if(gameData.manager_hero3 != false){
				gameData.manager_hero3.charHealthCurrent += 1;
				
				if(gameData.manager_hero3.charHealthCurrent > gameData.manager_hero3.charHealthMax)
				{gameData.manager_hero3.charHealthCurrent = gameData.manager_hero3.charHealthMax;}
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero3.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero3.transform.position;
				eatEffect.transform.parent = gameData.manager_hero3.gameObject.transform;
				
				// armor
				if(gameData.manager_hero3.charClass == 11)
				{gameData.manager_hero3.timerWyverniteArmorEatsHealth = 260;}
			}
			if(gameData.manager_hero4 != false){
				gameData.manager_hero4.charHealthCurrent += 1;
				
				if(gameData.manager_hero4.charHealthCurrent > gameData.manager_hero4.charHealthMax)
				{gameData.manager_hero4.charHealthCurrent = gameData.manager_hero4.charHealthMax;}
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero4.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero4.transform.position;
				eatEffect.transform.parent = gameData.manager_hero4.gameObject.transform;
				
				// armor
				if(gameData.manager_hero4.charClass == 11)
				{gameData.manager_hero4.timerWyverniteArmorEatsHealth = 260;}
			}
			
			// Destroyed once, after all slots have been handled.
			Destroy(this.gameObject);
		}
		
		
		
		
		// A full heal sets current health straight to the maximum, with the same effects and armor
		// timer as ID 2.
		if(pickupID == 3)
		{
			//play sound
			gameData.playSoundEffect(18);
			
			
			if(gameData.manager_hero1 != false){
				gameData.manager_hero1.charHealthCurrent = gameData.manager_hero1.charHealthMax;
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero1.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero1.transform.position;
				eatEffect.transform.parent = gameData.manager_hero1.gameObject.transform;
				
				// armor
				if(gameData.manager_hero1.charClass == 11)
				{gameData.manager_hero1.timerWyverniteArmorEatsHealth = 260;}
			}
			
			if(gameData.manager_hero2 != false){
				gameData.manager_hero2.charHealthCurrent = gameData.manager_hero2.charHealthMax;
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero2.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero2.transform.position;
				eatEffect.transform.parent = gameData.manager_hero2.gameObject.transform;
				
				// armor
				if(gameData.manager_hero2.charClass == 11)
				{gameData.manager_hero2.timerWyverniteArmorEatsHealth = 260;}
			}
			if(gameData.manager_hero3 != false){
				gameData.manager_hero3.charHealthCurrent = gameData.manager_hero3.charHealthMax;
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero3.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero3.transform.position;
				eatEffect.transform.parent = gameData.manager_hero3.gameObject.transform;
				
				// armor
				if(gameData.manager_hero3.charClass == 11)
				{gameData.manager_hero3.timerWyverniteArmorEatsHealth = 260;}
			}
			if(gameData.manager_hero4 != false){
				gameData.manager_hero4.charHealthCurrent = gameData.manager_hero4.charHealthMax;
				
				GameObject healEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectHeal")) as GameObject;
				healEffect.transform.position = gameData.manager_hero4.transform.position;
				healEffect.transform.Translate (0,3,-3);
				
				GameObject eatEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectGeneratorEat")) as GameObject;
				eatEffect.transform.position = gameData.manager_hero4.transform.position;
				eatEffect.transform.parent = gameData.manager_hero4.gameObject.transform;
				
				// armor
				if(gameData.manager_hero4.charClass == 11)
				{gameData.manager_hero4.timerWyverniteArmorEatsHealth = 260;}
			}
			
			Destroy(this.gameObject);
		}
		
		
		
		
		
		if(pickupID == 4)
		{
			//play sound
			gameData.playSoundEffect(18);
			
			// Setting this entry to 1 is what makes Start destroy any pickup with the same subID.
			gameData.list_wyvernFragments[subID] = 1;
			
			// The flash is moved 4 up and -12 on z from the pickup's position.
			GameObject flashEffect = Instantiate(Resources.Load("Gameplay/Effects/EffectFlash3")) as GameObject;
			flashEffect.transform.position = this.gameObject.transform.position;
			flashEffect.transform.Translate (0,4,-12);
			
			// The transition and message prefabs are only instantiated here; their references are
			// not used further.
			GameObject flashTransition = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
			
			
			// announcer
			GameObject message = Instantiate(Resources.Load("Gameplay/Props/message_wyvernitePickup")) as GameObject;
			
			
			//save data
			gameData.updateSaveDataBasic();
			// updateSaveDataBasic is called before the SaveDataManager prefab is spawned, so the
			// fragment flag set above is already in gameData when both run.
			GameObject saveNow = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/SaveDataManager")) as GameObject;
			
			Destroy(this.gameObject);
		}
	
}
}
