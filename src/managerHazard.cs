using UnityEngine;

/// <summary>
/// Hazard that moves, optionally falls and spins, and hurts or is deflected by heroes touching it;
/// all timers count down 30 units per second of gameData.deltaTime.
/// </summary>
public class managerHazard : MonoBehaviour {

	public bool destroyOnTouchTerrain = false; // this value is meant to be set at the game design level, controling this is rare at the code level


	public int overrideDamageDirection = -1;
	
	public bool mirrorAnimate;
	
	public int immuneClass;
	public bool stopOnTouchTerrain = true;
	public bool deactivateHazardOnTouchTerrain = true;
	public bool killGravityOnTerrainTouch = true;
	public bool activated = true;
	public int strength = 1;
	public Vector3 movement = new Vector3();
	
	public float timerLifespan = 0.0f;
	
	public bool destroyOnTouch = false;
	public float gravityMax = 0.0f;
	public float currentGravity = 0.0f;
	
	
	// managers
	private managerGameData gameData;
	
	
	public GameObject graphic;
	
	public bool ignoreWyverniteArmor;

	public bool throwWhenDeflected;
	public bool deflectable;
	public bool deflected;
	
	
	public bool useHeroSpecialAnimation;
	public bool useHeroDashTrigger;
	
	public int faceDirection;
	public float timerFlipAnimation = 10;
	public Vector3 rotationSpeed = new Vector3();



	void Start()
	{
		gameData = managerGameData.Instance;
	}
	
	void Update()
	{
		if(!gameData.gameLock)
		{
			
			
			
			// gravity
			if(gravityMax != 0)
			{
				// currentGravity eases down by 30 per second until it reaches the negative cap
				// gravityMax, then is clamped to it, so gravityMax is expected to be zero or
				// below.
				if(currentGravity > gravityMax)
				{currentGravity -= 30*gameData.deltaTime;}
				
				if(currentGravity < gravityMax)
				{currentGravity = gravityMax;}
			}
			
			
			// lifespan
			if(timerLifespan > 0)
			{
				// A lifespan of 0 means the hazard never expires; e.g. 60 lasts just under two
				// seconds, since it is destroyed once below 1.
				timerLifespan -= 30*gameData.deltaTime;
				if(timerLifespan < 1)
				{Destroy(this.gameObject);}
			}
			
			
			// rotation
			Vector3 rotationSpeed_local = rotationSpeed;
			// Spin is authored for one facing, so a hazard facing direction 0 spins the opposite
			// way.
			if(faceDirection == 0)
			{rotationSpeed_local.z = rotationSpeed_local.z * -1;}
			
			
			// movement
			movement.y = currentGravity;
			// Translate works in local space, so a mirrored or rotated hazard moves along its own
			// axes.
			this.gameObject.transform.Translate(movement*gameData.deltaTime);
			
			if(graphic != null)
			{
				graphic.transform.Rotate(rotationSpeed_local*gameData.deltaTime);
			}
			
			if(mirrorAnimate == true && timerFlipAnimation > 0)
			{
				// This flip timer uses Time.deltaTime, not gameData.deltaTime, so it keeps
				// counting at its own rate; graphic must be set when mirrorAnimate is on.
				timerFlipAnimation -= 30* Time.deltaTime;
				if(timerFlipAnimation < 1)
				{
					timerFlipAnimation = 10;
					Vector3 mirrorReversed = graphic.transform.localScale;
					mirrorReversed.x = mirrorReversed.x * -1;
					graphic.transform.localScale = mirrorReversed;
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Terrain contact always stops movement and spin; the flags below choose whether gravity,
	/// damage and the object itself also go.
	/// </summary>
	void OnTriggerEnter(Collider collision)
	{
		// destroy hazard under certain circumstances
		if(collision.gameObject.tag == "Terrain")
		{
			movement = Vector3.zero;
			rotationSpeed = Vector3.zero;
			
			if(killGravityOnTerrainTouch == true)
			{
				gravityMax = 0;
				currentGravity = 0;
			}
			
			if(deactivateHazardOnTouchTerrain == true)
			{activated = false;}
			
			
			if(destroyOnTouchTerrain == true)
			{Destroy(this.gameObject);}
		}
		
	}
	
	
	/// <summary>
	/// Called by the hero on contact; does nothing once activated is false, e.g. after landing on
	/// terrain.
	/// </summary>
	public void attemptPerformContactAttack(managerAIHero heroAI)
	{
		if(activated == true)
		{
			
			if(useHeroDashTrigger && heroAI.manager.charClass == 4) // if the hero uses something ontop during ranger's speed dash,
			{heroAI.manager.timerSpeedDash = 15;} // then make the speed dash end immediately
			
			
			// Class 11 is treated as wearing the armor, which blocks damage unless this hazard
			// ignores it.
			bool holdsWyverniteArmor = false;
			if(heroAI.manager.charClass == 11 && ignoreWyverniteArmor == false)
			{holdsWyverniteArmor = true;}
			
			// Damage needs all three: not the immune class, not dashing (timerSpeedDash is 0), and
			// no armor protection.
			if((heroAI.manager.charClass != immuneClass && heroAI.manager.timerSpeedDash == 0) && holdsWyverniteArmor == false){
				
				// the player receives damage if ...
				// their class is not meant to be able to intercept the hazard
				// they are not in their dash condition
				// they do not hold the wyvernite armor fragment that gives dash immunity
				
				int damageDirection = 1;
				
				// determine direction for force
				Vector3 ownPos = this.gameObject.transform.position;
				// Direction 0 when the hazard is at or right of the hero, 1 when left; equal
				// positions count as 0.
				if(ownPos.x >= heroAI.gameObject.transform.position.x)
				{damageDirection = 0;}
				
				heroAI.receiveDamage(1, this.strength, 1, damageDirection);
				
				if(destroyOnTouch == true)
				{Destroy(this.gameObject);}
				
			} else {
				
				// A deflectable hazard can be turned back only once, and only by the immune class;
				// other protected heroes just pass through it.
				if(deflectable)
				{
					if(!deflected)
					{
						if(heroAI.manager.charClass == immuneClass)
						{
							// the hero does not receive damage since they are immune
							// but we can deflect it
							if(throwWhenDeflected){
							//kill vert gravity
								gravityMax = 0;
								//right speed for if facing left
								if(heroAI.manager_actor.faceDirection == 0)
								{movement.x = -45;}
								else
								{movement.x = 45;}
								//move position to protagonist's side
								Vector3 heroOppPos = this.gameObject.transform.position;
								// Only y is moved to the hero, so the thrown hazard keeps its x
								// and flies level at 45 per second.
								heroOppPos.y = heroAI.gameObject.transform.position.y;
								this.gameObject.transform.position = heroOppPos;
								//now you attack!
								heroAI.forcePerformAttack();
								
								currentGravity = 0;
								deflected = true;
								
								// The new tag makes the deflected hazard count as an attack
								// instead of a hazard.
								this.gameObject.tag = "Attack";
								
								
								//play sound
								gameData.playSoundEffect(19);
							}	else {
								
								// Without throwing, it bounces back along its path with an upward
								// push of 35 that gravity then pulls down.
								movement.x *= -1;
								currentGravity = 35; // go back up
								deflected = true;
								
								this.gameObject.tag = "Attack";
								
								
								
								//play sound
								gameData.playSoundEffect(20);
							}
							
						}
					}
					
				} else{
				
					// A non-deflectable hazard touched by a protected, non-immune hero is still
					// used up if destroyOnTouch is set.
					if(heroAI.manager.charClass != immuneClass)
					{
					
						if(destroyOnTouch == true)
						{
							Destroy(this.gameObject);
						}
					
					}
				
				}
			}
		}
		
	}

	
}
