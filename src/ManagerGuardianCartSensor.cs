/*
 * Marks a cart sensor as weighted when a "Player" collider enters it. Entries are ignored while a
 * delay is counting down. The delay drops 30 per second, so a delay of 10 lasts about 0.3 s.
 */
using UnityEngine;

public class managerGuardianCartSensor : MonoBehaviour 
{
	public int weight;
	public float delay;
		
	void Start () 
	{
		
	}

	void Update () 
	{
		// Count the delay before the off time.
		if(delay > 0)
		{
			delay -= 30*Time.deltaTime;
			
			if(delay < 1)
			{
				// The value is snapped to exactly zero because the sensor and the cart both test
				// delay == 0.
				delay = 0;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision) 
	{	
		if(weight == 0 && delay == 0)
		{
			if(collision.gameObject.tag == "Player")
			{
				weight = 1;
			}
		}
	}	
}
