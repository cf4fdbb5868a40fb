/*
 * Plays a short attack flash in three timed stages: it grows from zero, holds, then shrinks and
 * destroys itself. While this happens it moves by `movement` each second. A faceDirection of 0
 * mirrors both the scale and the horizontal movement so the flash faces left.
 */
using UnityEngine;

public class managerEffectAttack : MonoBehaviour
{
	private Vector3 currentScale;
	private Vector3 bufferScale;
	private int currentStage;
	private float timerStageLifespan = 6;
	public int faceDirection;
	public Vector3 movement;
	
	// Use this for initialization
	void Start () 
	{
		// Initialise scale
		currentScale.x = 0;
		currentScale.y = 0;
		currentScale.z = 0;
		
		gameObject.transform.localScale = currentScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateTransform();
		
		// Lifespan the effect.
		if(timerStageLifespan > 0)
		{
			// Timers drop 30 units per second. Stage 0 lasts (6-1)/30, about 0.17 s. Stage 1 lasts
			// 4/30 s and stage 2 lasts 6/30 s, and then the object is destroyed.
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
					timerStageLifespan = 7;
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
		// A positive x speed is flipped to negative when facing direction 0. After that the sign
		// stays negative, so the flip happens only once.
		if(faceDirection == 0 && movement.x > 0)
		{
			movement.x *= -1;
		}
		if(faceDirection == 1)
		{
			
		}
		
		// Growth
		if(currentStage == 0)
		{
			if(currentScale.x < 1.5)
			{
				// The scale grows 7 per second, and changeDirection copies each new value into
				// bufferScale.
				currentScale += new Vector3(7,7,7) * Time.deltaTime;	
				changeDirection();
			}
			if(currentScale.x > 1.5f)
			{
				currentScale = new Vector3(1.5f,1.5f,1.5f);
				changeDirection();
			}
		}
		
		if(currentStage == 2)
		{
			if(currentScale.x > 0.1f)
			{
				currentScale -= new Vector3(4,4,4) * Time.deltaTime;
				changeDirection();
			}
			if(currentScale.x < 0.1f)
			{
				currentScale = new Vector3(0,0,0);
				changeDirection();
			}
		}
		
		// Move
		gameObject.transform.localScale = bufferScale;
		gameObject.transform.Translate(movement * Time.deltaTime);
	}
	
	void changeDirection()
	{
		bufferScale = currentScale;
		
		// The x scale is negated to mirror the graphic. The positive check stops a second negation
		// from flipping it back.
		if(faceDirection == 0 && bufferScale.x > 0)
		{
			bufferScale.x *= -1;	
		}
		if(faceDirection == 1)
		{
			bufferScale.x *= 1;	
		}
	}
}
