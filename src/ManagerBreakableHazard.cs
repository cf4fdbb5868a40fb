/*
 * Removes this object when it is hit by an attack whose properties match one of its weaknesses.
 * The attack must carry a managerAttackZone. Each weakTo flag pairs with one attack property
 * greater than zero. A match destroys both the attack and this object and leaves a star effect.
 */
using UnityEngine;

public class managerBreakableHazard : MonoBehaviour 
{
	public bool weakToArrow;
	public bool weakToSword;
	public bool weakToHammer;
	public bool weakToLighting;
	public bool weakToBomb;
	public bool weakToLance;
	private managerHazard manager_hazard;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	// Update is called once per frame
	void Update () 
	{	
	}

#region Triggers

	void OnTriggerEnter(Collider collision) 
	{
		if(collision.gameObject.tag == "Attack")
		{
			managerAttackZone manager_attackzone = collision.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
			
			if(manager_attackzone != null)
			{
				// The checks are independent, so an attack matching two weaknesses calls
				// DestroySelf twice in the same trigger.
				if(weakToArrow && manager_attackzone.attackPropertyArrow > 0)
				{
					DestroySelf(collision.gameObject);
				}
				if(weakToSword && manager_attackzone.attackPropertySword > 0)
				{
					DestroySelf(collision.gameObject);
				}
				if(weakToHammer && manager_attackzone.attackPropertyHammer > 0)
				{
					DestroySelf(collision.gameObject);
				}
				if(weakToBomb && manager_attackzone.attackPropertyExplosive > 0)
				{
					DestroySelf(collision.gameObject);
				}
				// weakToLighting is matched against attackPropertyLightning.
				if(weakToLighting && manager_attackzone.attackPropertyLightning > 0)
				{
					DestroySelf(collision.gameObject);
				}
				if(weakToLance && manager_attackzone.attackPropertyLance > 0)
				{
					DestroySelf(collision.gameObject);
				}
			}
		}
	}

	void DestroySelf(GameObject in_object)
	{
			// Spawn effect star
			GameObject effect = Instantiate(Resources.Load("Gameplay/Enemy/EffectStar")) as GameObject;
			effect.transform.position = gameObject.transform.position;
			// Translate works in the effect's local space, so the star is pushed 2 units along its
			// own -z axis.
			effect.transform.Translate(new Vector3(0,0,-2));
		
			// Delete attack object.
			Destroy(in_object);
		
			// Delete self
			Destroy(gameObject);
	}
	
#endregion
}
