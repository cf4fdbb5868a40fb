/*
 * Holds a hero's state as public fields that other components read and write, such as class,
 * status, riding and swimming flags, health and attack properties. It has no per-frame logic of
 * its own. Start caches the actor component and creates list_rideablesTriggered.
 */
using UnityEngine;

public class managerHero : MonoBehaviour {
	public int characterType;
	public int status;
	public float timerDamageRecoil;
	public float timerInvincible;
	public float timerDelayHop;
	public float timerHoldMovement;
	public float timerDelayTouchEffect;
	public int damageFaceDirection;
	public int animationCurrent;
	public int animFrame;
	public int animSpeed;
	public float timerSpeedDash;
	public bool movementLock;
	public bool jumpReady;
	/// <summary>
	/// Five flags, one per rideable kind, that mark mounts this hero has already claimed; the
	/// companion beast uses slots 0 and 1 for beast types 3 and 5.
	/// </summary>
	public bool[] list_rideablesTriggered;
	public bool overrideFollowMainHero;
	public float overrideFollowMovementSign;
	
	public float timerActionWait;
	public int AImode;
	public string charName = "";
	public GameObject nearestEnemy;
	public managerActor manager_actor;
	public bool jumpTrigger;
	public bool jumpExecuted;
	public int charHealthCurrent = 4;
	public int charHealthMax = 4;
	/// <summary>
	/// Compared with a beast's activatingHeroJob and ridingClass to allow recruiting, mounting and
	/// carrying.
	/// </summary>
	public int charClass = 1;
	public int charStrength  = 1;
	public int charSpeedMax = 5;
	public int charJumpMax = 60;
	public int charHopMax = 20;
	public int charDefense = 1;
	public float maxAttackRange = 11;
	public float nearestEnemyDistance = 9999;
	
	public float timerDelayCheckHeroContact = 4f;
	public float timerWyverniteArmorEatsHealth = 340f;
	
	/// <summary>
	/// Set by a companion beast while it carries this hero or is ridden by it.
	/// </summary>
	public bool currentlyRiding;
	public bool swimCapable;
	public bool swimming;
	public float timerSwimStroke;
	public float timerStopSwimming;
	public float timerStopSpikejumping;
	public bool enforceLongJump;
	public bool enforceShortJump;
	public bool touchingSpikes;
	
	public int attackPropertyFire, attackPropertyLightning, attackPropertySword, attackPropertyExplosive, attackPropertyArrow, attackPropertyHammer, attackPropertyTrident, attackPropertyLance, attackPropertyBite, attackPropertyWater, attackPropertyRock, attackPropertyEnergy, attackPropertyTime, attackPropertyLock, attackPropertyShield;
	public int attackStrength, attackForce;
	
	// Use this for initialization
	void Start () {
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		list_rideablesTriggered = new bool[5];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
