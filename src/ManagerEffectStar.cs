/*
 * Shows a star that grows, holds, then shrinks to nothing and destroys itself. It floats upward 10
 * units per second along its own y axis the whole time.
 */
using UnityEngine;

public class managerEffectStar : MonoBehaviour
{
	private Vector3 currentScale;
	private int currentStage;
	private float timerStageLifespan = 5;
	
	// Use this for initialization
	void Start () 
	{
		currentScale = Vector3.zero;
		gameObject.transform.localScale = currentScale;
	}
	
	// Update is called once per frame
	void Update () 
	{		
		updateTransform();
		
		// Lifespan the effect.
		if(timerStageLifespan > 0)
		{
			// At 30 units per second the stages last 4/30, 4/30 and 19/30 s.
			timerStageLifespan -= 30 * Time.deltaTime;
			
			if(timerStageLifespan < 1)
			{
				if(currentStage == 0)
				{
					currentStage = 1;
					timerStageLifespan = 5;
				}
				else if(currentStage == 1)
				{
					currentStage = 2;
					timerStageLifespan = 20;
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
				// Shrinking at 2 per second, a star at 1.5 reaches the 0.1 cutoff in 0.7 s, which
				// is longer than stage 2 lasts.
				currentScale -= new Vector3(2,2,2) * Time.deltaTime;
			}
			if(currentScale.x < 0.1f)
			{
				currentScale = new Vector3(0,0,0);
			}
		}
		
		// Float
		gameObject.transform.Translate(new Vector3(0,10,0) * Time.deltaTime);	
	
		// Move
		gameObject.transform.localScale = currentScale;		
	}
}
