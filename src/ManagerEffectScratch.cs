/*
 * Throws a scratch fragment in a random arc. It falls under gravity, then shrinks away and
 * destroys itself after a randomised lifespan.
 */
using UnityEngine;

public class managerEffectScratch : MonoBehaviour 
{
	public GameObject model;
	
	private Vector3 movement;
	private float timerLifespan = 15;
	private bool erase;
	
	// Use this for initialization
	void Start () 
	{
		// The float overloads include both ends: x speed is -40 to 40 and y speed is 60 to 100.
		float move_x = Random.Range(-40f,40f);
		float move_y = Random.Range(60f,100f);
		
		// The lifespan is 15 to 25 units, which at 30 per second is roughly 0.47 to 0.8 s before
		// shrinking starts.
		timerLifespan += Random.Range(0f,10f);
		
		movement = new Vector3(move_x, move_y, 0);
		
		model.transform.Rotate(0,0,Random.Range(0f,350f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Downward acceleration is 260 per second, applied while the y speed is above -90.
		if(movement.y > -90)
		{
			movement.y -= 130 * 2 * Time.deltaTime;
		}
	
		gameObject.transform.Translate(movement * Time.deltaTime);
			
		// Lifespan the effect.
		if(timerLifespan > 0)
		{
			timerLifespan -= 30 * Time.deltaTime;
			
			if(timerLifespan < 1)
			{
				erase = true;
			}
		}
		
		if(erase)
		{
			Vector3 currentScale = gameObject.transform.localScale;
			
			// The fragment shrinks by 2 per second, so from a scale of 1 it is destroyed after
			// about 0.45 s.
			currentScale.x -= 1 * 2 * Time.deltaTime;
			currentScale.y -= 1 * 2 * Time.deltaTime;
			currentScale.z -= 1 * 2 * Time.deltaTime;
			
			// Apply the new scale.
			gameObject.transform.localScale = currentScale;
			
			// Apply final scaling
			if(gameObject.transform.localScale.x < 0.1f)
			{
				// Destroy self;
				Destroy(gameObject);
			}
		}
	}
}
