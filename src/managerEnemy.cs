using UnityEngine;

/// <summary>
/// Holds an enemy's stats, resistances and state fields; other scripts read and write them.
/// </summary>
public class managerEnemy : MonoBehaviour {
	
	
	
	public int enemyID = 1;
	
	public bool targettable = true;
	
	
	
	public int enemyHP = 1;
	public int enemyStrength = 1;
	
	
	//Stats
	//start public variables
	public int charStrength = 1; //how much target player life to deal
	public int charSpeedMax = 5;
	public int charJumpMax = 60;
	public int charHopMax = 20;
	public int charDefense = 1; // how much damage to recieve before being defeated
	public int charCounterattackTolerance = 2; //how many consecutive attacks to deal before counterattacking
	
	
	
	public int defensePropertyFire = 0;
	public int defensePropertyLightning = 0;
	public int defensePropertySword;
	public int defensePropertyExplosive;
	public int defensePropertyArrow;
	public int defensePropertyHammer;
	public int defensePropertyTrident;
	public int defensePropertyLance;
	public int defensePropertyBite;
	public int defensePropertyWater;
	public int defensePropertyRock;
	public int defensePropertyEnergy;
	
	
	public bool overrideContactHeroAction;
	
	
	public float timerDestroyFromDeath =60;
	public float deathPushForce = 60;
	
	
	/// <summary>
	/// Status 0 and 1 are the states in which the enemy sprite animation runs.
	/// </summary>
	public int status;
	
	public float timerDamageRecoil;
	
	
	public bool jumpTrigger;
	
	
	public int charCounterattackBuildup ;
	public float charCounterMove;
	
	public bool harmlessToTouch;
	
	public int generateItemOnDeath;
	
	public int damageDirection;
	public int damageFaceDirection;

	
	public bool overrideCameraDistance;   
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Empty; fields keep their inspector values.
	/// </summary>
	void setEnemyStatsFromID(){
		
	}
}
