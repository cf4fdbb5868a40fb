/*
 * Pops up a message graphic with a random tilt and offset. It grows to 1.5, holds, shrinks to zero
 * and destroys itself, driven by a timer stepped through three stages.
 */
using UnityEngine;

public class managerEffectMessage : MonoBehaviour
{
	private Vector3 currentScale;
	private int currentStage;
	private float timerStageLifespan = 7;
	
	// Use this for initialization
	void Start () 
	{
		// These are integer overloads with an exclusive maximum: the angle is -30 to 29 degrees, x
		// is -3 to 2 and y is -6 to -1.
		float angle_z = Random.Range(-30,30);
		float move_x = Random.Range(-3,3);
		float move_y = Random.Range(-6,0);
		
		currentScale = new Vector3(0,0,0);
		gameObject.transform.localScale = currentScale;
		
		gameObject.transform.Rotate(0,0,angle_z);
		// Translate runs after Rotate and in local space, so the offset follows the new tilt.
		gameObject.transform.Translate(move_x,move_y,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateTransform();
		
		// Lifespan the effect.
		if(timerStageLifespan > 0)
		{
			// At 30 units per second the stages last 6/30, 19/30 and 9/30 s.
			timerStageLifespan -= 30 * Time.deltaTime;
			
			if(timerStageLifespan < 1)
			{
				if(currentStage == 0)
				{
					currentStage = 1;
					timerStageLifespan = 20;
				}
				else if(currentStage == 1)
				{
					currentStage = 2;
					timerStageLifespan = 10;
				}
				else if(currentStage == 2)
				{
					Destroy(gameObject);
				}
			}
		}
	}	
	
	void updateTransform()
	{
		// Growth
		if(currentStage == 0)
		{
			if(currentScale.x < 1.5)
			{
				// Growing at 6 per second, the scale would reach 1.5 in 0.25 s, longer than stage
				// 0 lasts.
				currentScale += new Vector3(6,6,6) * Time.deltaTime;	
			}
			if(currentScale.x > 1.5f)
			{
				currentScale = new Vector3(1.5f,1.5f,1.5f);
			}
		}
		
		if(currentStage == 2)
		{
			if(currentScale.x > 0.1f)
			{
				currentScale -= new Vector3(4,4,4) * Time.deltaTime;
			}
			if(currentScale.x < 0.1f)
			{
				currentScale = new Vector3(0,0,0);
			}
		}
		
		// Move
		gameObject.transform.localScale = currentScale;
		
	}
}
