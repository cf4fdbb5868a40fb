/*
 * Applies a one-time earthquake reaction to an enemy. On the first frame that
 * gameData.earthquakePower is at least 28 while the actor is distance-activated, it copies the
 * defense values set on this component onto managerEnemy. A grounded enemy is also knocked upward,
 * shown flipped and made harmless to touch. Every triggered enemy loses horizontal speed and gets
 * jump and hop limits of 5.
 */
using UnityEngine;

public class aicontrol_makeVulnerableFromEarthquake : MonoBehaviour {
	private managerEnemy manager;
	private managerAIEnemy manager_ai;
	private managerGameData gameData;

	public Texture2D flippedGraphic;

	/// <summary>
	/// Set once the reaction runs so it never repeats; since it is public, presetting it to true
	/// skips the reaction entirely.
	/// </summary>
	public bool triggered = false;

	public int defensePropertyFire = 1;
	public int defensePropertyLightning = 1;
	public int defensePropertySword = 1;
	public int defensePropertyExplosive = 1;
	public int defensePropertyArrow = 1;
	public int defensePropertyHammer = 1;
	public int defensePropertyTrident = 1;
	public int defensePropertyLance = 1;
	public int defensePropertyBite = 1;
	public int defensePropertyWater = 1;
	public int defensePropertyRock = 1;
	public int defensePropertyEnergy = 1;
	public float offsetY = 3f;

	private void Start () {
		manager = (managerEnemy)this.gameObject.GetComponent(typeof(managerEnemy));
		manager_ai = (managerAIEnemy)this.gameObject.GetComponent(typeof(managerAIEnemy));
		gameData = managerGameData.Instance;
	}

	private void Update () {
		if(gameData.earthquakePower >= 28 && !triggered)
		{

			if(manager_ai.manager_actor.distanceActivated == true)
			{
				triggered = true;
				
				manager.defensePropertyFire = defensePropertyFire;
				manager.defensePropertyLightning = defensePropertyLightning;
				manager.defensePropertySword = defensePropertySword;
				manager.defensePropertyExplosive = defensePropertyExplosive;
				manager.defensePropertyArrow = defensePropertyArrow;
				manager.defensePropertyHammer = defensePropertyHammer;
				manager.defensePropertyTrident = defensePropertyTrident;
				manager.defensePropertyLance = defensePropertyLance;
				manager.defensePropertyBite = defensePropertyBite;
				manager.defensePropertyWater = defensePropertyWater;
				manager.defensePropertyRock = defensePropertyRock;
				manager.defensePropertyEnergy = defensePropertyEnergy;

				if(manager_ai.manager_actor.flying == false)
				{
					// The knock-up reads charHopMax before it is overwritten with 5 further down,
					// so it uses the enemy's original hop limit.
					manager_ai.manager_actor.speedVertCurrent = manager.charHopMax;
					manager_ai.manager_actor.speedVertCurrent = manager.charHopMax;

					if(flippedGraphic != null)
					{
						manager_ai.manager_actor.actorModel.renderer.material.SetTexture("_MainTex", flippedGraphic);
					}
					else
					{
						// Without a flipped texture, the model is mirrored vertically by negating
						// its y scale, for example 1 becomes -1.
						Vector3 modelScale = manager_ai.manager_actor.actorModel.transform.localScale;
						modelScale.y = modelScale.y * -1;
						
						manager_ai.manager_actor.actorModel.transform.localScale = modelScale;
					}

					manager.harmlessToTouch = true;
				}

				// These limits are applied to flying enemies too, unlike the knock-up and flip
				// above.
				manager.charSpeedMax = 0;
				manager.charJumpMax = 5;
				manager.charHopMax = 5;
			}
		}
	}	
}
