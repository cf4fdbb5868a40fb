/*
 * Pops a spinning block effect in, holds it, then shrinks it away and destroys it. This uses the
 * same three timed stages as the other effects. scaleGrowthModifier scales both the growth and
 * shrink rates. rotateSpeed is the spin in degrees per second about z.
 */
using UnityEngine;

public class managerEffectBlock : MonoBehaviour 
{
	private Vector3 currentScale;
	private int currentStage;
	private float timerStageLifespan = 5;
	public float scaleGrowthModifier = 1;
	public float rotateSpeed = 500;
	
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
			// At 30 units per second, the stages last 4/30, 4/30 and 9/30 s before the object is
			// destroyed.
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
				// At a modifier of 1 the scale grows 6 per second, so reaching 1.5 would take 0.25
				// s.
				currentScale += new Vector3(6,6,6) * Time.deltaTime * scaleGrowthModifier;	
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
				currentScale -= new Vector3(2,2,2) * Time.deltaTime * scaleGrowthModifier;
			}
			
			// Once the scale drops below 0.1 it snaps to exactly zero.
			if(currentScale.x < 0.1f)
			{
				currentScale = new Vector3(0,0,0);
			}
		}
		
		// Gradual rotation.
		gameObject.transform.Rotate(new Vector3(0,0,rotateSpeed) * Time.deltaTime);
				
		// Move
		gameObject.transform.localScale = currentScale;				
	}
}
