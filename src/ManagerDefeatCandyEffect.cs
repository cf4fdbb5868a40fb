/*
 * Drives one piece of candy thrown out when something is defeated. Start picks a random candy
 * texture and plays sound 26. Update then spins the candy and lets it fall under growing gravity
 * (mode 0) until it enters a "Terrain" trigger. After that it shrinks and sinks (mode 1) until it
 * is destroyed. All motion pauses while gameData.gameLock is set.
 */
using UnityEngine;

public class managerDefeatCandyEffect : MonoBehaviour 
{
	public Texture2D tex2d_graphic;
	
	public Renderer graphic;
	public Vector3 movement;	
	public float currentGravity = 80;
	public float gravityMax = -30;	
	public bool landed;
	private managerGameData gameData;
	private int mode;
	
	void Start() 
	{
		// The integer overload excludes the maximum, so the value is 0 to 11, and value n loads
		// effect_candy(n+1).
		int random = Random.Range(0,12);
		
		if(random == 0)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy1") as Texture2D;
		}
		if(random == 1)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy2") as Texture2D;
		}		
		if(random == 2)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy3") as Texture2D;
		}
		if(random == 3)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy4") as Texture2D;
		}
		if(random == 4)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy5") as Texture2D;
		}
		if(random == 5)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy6") as Texture2D;
		}
		if(random == 6)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy7") as Texture2D;
		}
		if(random == 7)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy8") as Texture2D;
		}
		if(random == 8)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy9") as Texture2D;
		}
		if(random == 9)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy10") as Texture2D;
		}
		if(random == 10)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy11") as Texture2D;
		}
		if(random == 11)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy12") as Texture2D;
		}
		if(random == 12)
		{	
			tex2d_graphic = Resources.Load("Graphic/Effect/effect_candy12") as Texture2D;
		}
		
		gameData = managerGameData.Instance;
		
		// Set the candy texture.
		graphic.material.SetTexture("_MainTex", tex2d_graphic);
				
		// Play sound.
		gameData.playSoundEffect(26);
	}
	
	void OnTriggerEnter(Collider collision) 
	{	
		// Only the first terrain contact counts, because landed latches and switches the candy to
		// the shrinking mode.
		if(!landed && collision.gameObject.tag == "Terrain")
		{
			landed = true;
			mode = 1;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(!gameData.gameLock)
		{
			if(mode == 0)
			{
				// Update gravity
				if(gravityMax != 0)
				{
					// Gravity starts at 80 and drops by 140 per second down to gravityMax. With
					// the defaults, going from 80 to -30 takes about 0.79 seconds; after that the
					// candy falls at a steady 30 units per second.
					if(currentGravity > gravityMax)
					{
						currentGravity -= 140 * Time.deltaTime;
					}
					// This clamp stops the last frame's subtraction from going past gravityMax.
					if(currentGravity < gravityMax)
					{
						currentGravity = gravityMax;
					}
				}
				
				// Rotate graphic
				graphic.transform.Rotate(0,0,-700*Time.deltaTime);
				
				// Apply gravity to movement.
				movement.y = currentGravity;
				
				// Apply final movement.
				gameObject.transform.Translate(movement * Time.deltaTime);
			}
			if(mode == 1)
			{
				// Scale down
				Vector3 currentScale = gameObject.transform.localScale;
				
				// The candy shrinks by 0.2 per second on every axis. From a scale of 1 it reaches
				// the 0.05 cutoff in about 4.75 seconds.
				currentScale.x -= 0.2f * Time.deltaTime;
				currentScale.y -= 0.2f * Time.deltaTime;
				currentScale.z -= 0.2f * Time.deltaTime;
				
				// Apply the new scale.
				gameObject.transform.localScale = currentScale;
				
				// Move down
				Vector3 final_movement = new Vector3(0, -1, 0);
				
				// The candy sinks 1 unit per second along its own y axis while it shrinks.
				gameObject.transform.Translate(final_movement * Time.deltaTime);
				
				// Apply final scaling
				if(currentScale.x < 0.05f)
				{
					// Destroy self;
					Destroy(gameObject);
				}
			}
		}
	}
}
