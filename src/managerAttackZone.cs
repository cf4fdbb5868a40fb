/*
 * Spins and mirrors an attack's graphic each frame and, after a short grace period, reacts to
 * terrain by stopping the managerAttackController on the same GameObject. An attackDirection of 0
 * reverses the spin and can flip the graphic to face the other way. The graphic stays hidden until
 * the first Update has oriented it.
 */
using System;
using UnityEngine;

[Serializable]
public class managerAttackZone : MonoBehaviour
{
	public bool destroyOnTouchTerrain;

	public bool stopOnTouchTerrain = true;

	public bool deactivateHazardOnTouchTerrain = true;

	public bool killGravityOnTerrainTouch = true;

	public bool mirrorAnimate;

	public bool flipFaceDirection;

	public Vector3 rotationSpeed;

	public GameObject graphic;

	public int attackOrientation;

	public int attackPropertyFire;

	public int attackPropertyLightning;

	public int attackPropertySword;

	public int attackPropertyExplosive;

	public int attackPropertyArrow;

	public int attackPropertyHammer;

	public int attackPropertyTrident;

	public int attackPropertyLance;

	public int attackPropertyShield;

	public int attackPropertyBite;

	public int attackPropertyWater;

	public int attackPropertyRock;

	public int attackPropertyEnergy;

	public int attackPropertyTime;

	public int attackStrength;

	public int attackForce;

	public int attackDirection;

	/// <summary>
	/// Destruction happens only when this reaches exactly 0, so the default -1 does not trigger it.
	/// </summary>
	public int attackHealth = -1;

	public float timerFlipAnimation = 10f;

	/// <summary>
	/// Terrain contact is ignored until this counts down from 18, about 0.57 s at 30 units per
	/// second.
	/// </summary>
	private float timerEnforceIgnoreTerrain = 18f;

	private managerGameData gameData;

	private managerAttackController manager_attackcontroller;

	private MeshRenderer graphicrender;

	public managerAttackZone()
	{
	}

	private void Start()
	{
		if (this.graphic)
		{
			this.graphicrender = this.graphic.GetComponentInChildren(typeof(MeshRenderer)) as MeshRenderer;
			this.graphicrender.renderer.enabled = false;
		}
		this.gameData = managerGameData.Instance;
		this.manager_attackcontroller = this.gameObject.GetComponent(typeof(managerAttackController)) as managerAttackController;
	}

	private void OnTriggerStay(Collider collision)
	{
		if (collision.gameObject.tag == "Terrain" && this.timerEnforceIgnoreTerrain == 0f && this.manager_attackcontroller)
		{
			this.manager_attackcontroller.movement = Vector3.zero;
			this.manager_attackcontroller.currentGravity = 0f;
			// Movement and currentGravity are always zeroed; unless gravityMax is also cleared,
			// the controller's Update pulls currentGravity back to gravityMax on the next frame,
			// so the attack moves vertically again.
			if (this.killGravityOnTerrainTouch)
			{
				this.manager_attackcontroller.currentGravity = 0f;
				this.manager_attackcontroller.gravityMax = 0f;
			}
			if (this.destroyOnTouchTerrain)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	private void Update()
	{
		if (!this.gameData.gameLock)
		{
			if (this.attackHealth == 0)
			{
				// Destroy takes effect at the end of the frame, so the rest of this Update still
				// runs.
				UnityEngine.Object.Destroy(this.gameObject);
			}
			Vector3 vector3 = this.rotationSpeed;
			if (this.attackDirection == 0)
			{
				vector3.z = vector3.z * -1f;
			}
			if (this.graphic != null)
			{
				this.graphic.transform.Rotate(vector3 * this.gameData.deltaTime);
			}
			if (this.attackDirection == 0 && this.graphic && this.flipFaceDirection)
			{
				Vector3 local = this.graphic.transform.localScale;
				if (local.x > 0f)
				{
					local.x = local.x * -1f;
					this.graphic.transform.localScale = local;
				}
			}
			if (this.timerEnforceIgnoreTerrain > 0f)
			{
				this.timerEnforceIgnoreTerrain -= 30f * Time.deltaTime;
				if (this.timerEnforceIgnoreTerrain < 1f)
				{
					this.timerEnforceIgnoreTerrain = 0f;
				}
			}
			if (this.mirrorAnimate && this.timerFlipAnimation > 0f)
			{
				// Flips the graphic's x scale about every 0.3 s: the timer resets to 10 and drops
				// below 1 after 9 units at 30 per second.
				this.timerFlipAnimation -= 30f * Time.deltaTime;
				if (this.timerFlipAnimation < 1f)
				{
					this.timerFlipAnimation = 10f;
					Vector3 single = this.graphic.transform.localScale;
					single.x = single.x * -1f;
					this.graphic.transform.localScale = single;
				}
			}
			// Enabled here, after rotation and flips, so the graphic is never drawn before it is
			// oriented.
			if (this.graphic && !this.graphicrender.renderer.enabled)
			{
				this.graphicrender.renderer.enabled = true;
			}
		}
	}
}
