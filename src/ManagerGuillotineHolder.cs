/*
 * Starts its blade through activateBlade and then marks itself finished after a short timer. The
 * timer counts 25 at 30 per second, about 0.8 s.
 */
using UnityEngine;

public class managerGuillotineHolder : MonoBehaviour 
{
	public managerGuillotineBlade guillotineBlade;
	public bool activated;
	public bool finished;
	private float timerFinish = 25;
		
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		if(activated && !finished && timerFinish > 0)
		{
			timerFinish -= 30 * Time.deltaTime;
			
			if(timerFinish < 1)
			{
				timerFinish = 0;
				finished = true;
			}
		}
	}
	
	public void activateBlade()
	{
		// Repeated calls do nothing, so the blade is only started once.
		if(!activated)
		{
			activated = true;
			guillotineBlade.activated = true;
		}
	}	
}
