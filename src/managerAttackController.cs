/*
 * Moves an attack object each frame by a fixed movement vector plus a vertical speed that falls
 * toward gravityMax. It arms the attack after timerDelay and destroys it when timerLifespan runs
 * out. The managerAttackZone on the same GameObject zeroes this movement and gravity on terrain
 * contact, and its attackDirection chooses which way the model tilts.
 */
using System;
using UnityEngine;

[Serializable]
public class managerAttackController : MonoBehaviour
{
	public bool rotateWithMovement;

	public bool attachToOwner;

	public GameObject owner;

	public GameObject actorModel;

	private managerAttackZone manager;

	public Texture2D textureImage;

	public float timerLifespan = 10f;

	public float timerDelay = 5f;

	public float gravityStrength;

	public float gravityCurrent;

	public bool activated;

	public float gravityMax;

	public float currentGravity;

	public Vector3 movement = new Vector3(0f, 0f, 0f);

	private Quaternion newRotation;

	private managerGameData gameData;

	public managerAttackController()
	{
	}

	/// <summary>
	/// Updates the model's material at once; Start also applies textureImage, so setting the field
	/// before Start works too.
	/// </summary>
	public void setTexture(Texture2D in_texture)
	{
		this.textureImage = in_texture;
		this.actorModel.renderer.material.SetTexture("_MainTex", this.textureImage);
	}

	private void Start()
	{
		this.gameData = managerGameData.Instance;
		this.manager = this.gameObject.GetComponent(typeof(managerAttackZone)) as managerAttackZone;
		this.actorModel.renderer.material.SetTexture("_MainTex", this.textureImage);
		// The identity quaternion is used as the base rotation before each frame's tilt is applied.
		this.newRotation = new Quaternion(0f, 0f, 0f, 1f);
	}

	private void LateUpdate()
	{
	}

	private void FixedUpdate()
	{
	}

	private void Update()
	{
		if (!this.gameData.gameLock)
		{
			// With gravityMax 0, currentGravity stays as it is; otherwise it falls 140 per second
			// and is clamped at gravityMax, so going from 30 to -20 takes about 0.36 s.
			if (this.gravityMax != 0f)
			{
				if (this.currentGravity > this.gravityMax)
				{
					this.currentGravity -= 140f * Time.deltaTime;
				}
				if (this.currentGravity < this.gravityMax)
				{
					this.currentGravity = this.gravityMax;
				}
			}
			this.movement.y = this.currentGravity;
			base.transform.Translate(this.movement * Time.deltaTime);
			if (this.timerDelay > 0f)
			{
				this.timerDelay -= 30f * this.gameData.deltaTime;
				if (this.timerDelay < 1f)
				{
					this.timerDelay = 0f;
					this.activated = true;
				}
			}
			if (this.activated && this.timerLifespan > 0f)
			{
				this.timerLifespan -= 30f * this.gameData.deltaTime;
				if (this.timerLifespan < 1f)
				{
					this.timerLifespan = 0f;
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
			if (this.rotateWithMovement)
			{
				// The rotation is reset every frame so the tilt, 0.7 degrees per unit of
				// currentGravity, does not build up; an attackDirection other than 1 mirrors the
				// tilt and flips the model's y scale once.
				this.actorModel.transform.rotation = this.newRotation;
				if (this.manager.attackDirection != 1)
				{
					this.actorModel.transform.Rotate(new Vector3(0f, 0f, this.currentGravity * -0.7f));
					if (this.actorModel.transform.localScale.y > 0f)
					{
						Vector3 localScale = this.actorModel.transform.localScale;
						localScale.y = localScale.y * -1f;
						this.actorModel.transform.localScale = localScale;
						return;
					}
				}
				else
				{
					this.actorModel.transform.Rotate(new Vector3(0f, 0f, this.currentGravity * 0.7f));
				}
			}
		}
	}
}
