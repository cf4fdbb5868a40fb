/*
 * Moves the object by `movement` each second and destroys it once its lifespan timer runs out.
 */
using UnityEngine;

public class managerEffectRescueTree : MonoBehaviour 
{
	private float timerLifespan = 80;
	private float timerSpawnEffectTinyStar = 10;
	public Vector3 movement;
	
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.Translate(movement * Time.deltaTime);
		
		if(timerLifespan > 0)
		{
			// The timer counts 30 per second, so 80 runs out after about 2.6 seconds.
			timerLifespan -= 30 * Time.deltaTime;
			
			if(timerLifespan < 1)
			{
				Destroy(gameObject);
			}
		}
		
		if(timerSpawnEffectTinyStar > 0)
		{
			timerSpawnEffectTinyStar -= 30 * Time.deltaTime;
			
			if(timerSpawnEffectTinyStar < 1)
			{
				timerSpawnEffectTinyStar = 10;
			}
		}
	}
}
