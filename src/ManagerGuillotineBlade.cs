/*
 * Once activated, drops the blade 15 units per second along its own y axis, pausing while
 * gameData.gameLock is set. Entering a "Terrain" trigger stops the blade for good and clears
 * hazard_manager.activated.
 */
using UnityEngine;

public class managerGuillotineBlade : MonoBehaviour 
{
	public bool activated;
	public bool stopped;
	
	public managerHazard hazard_manager;
		
	private managerGameData gameData;
		
	// Use this for initialization
	void Start () 
	{
		gameData = managerGameData.Instance;
	}

	// Update is called once per frame
	void Update () 
	{
		if(activated && !stopped && !gameData.gameLock)
		{
			gameObject.transform.Translate(new Vector3(0, -15, 0) * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if(collision.gameObject.tag == "Terrain")
		{
			hazard_manager.activated = false;
			stopped = true;
		}
	}	
	 
	void OnCollisionEnter(Collision collider) 
	{
	}
	
}
