/*
 * Swings a blade attached to ownerObject back and forth like a pendulum. The swing stops while
 * gameData.gameLock is set. Once startDiscard is set, the blade is untagged and flies up and away,
 * spinning, until its y position reaches 500.
 */
using UnityEngine;

public class managerCountSlashulaSlasher : MonoBehaviour 
{
	private managerGameData gameData;
	public GameObject ownerObject;
	public int movementDirection = 1;
	public bool startDiscard;
	private float speedModifier = 1.0f;
	
	void Start() 
	{
		gameData = managerGameData.Instance;
	}
	
	void Update() 
	{
		if(!gameData.gameLock)
		{
			if(!startDiscard)
			{
				processBasicMovement();
			}
			else
			{
				if(gameObject.transform.position.y < 500)
				{				
					gameObject.tag = "Untagged";
					gameObject.transform.Translate(new Vector3(0,200 * Time.deltaTime, 200 * Time.deltaTime));	
					gameObject.transform.Rotate(new Vector3(0,0,160 * Time.deltaTime));
				}
			}
		}
	}
		
	void processBasicMovement()
	{
		// The blade snaps to the owner every frame and is then offset in its own local space, so
		// it follows the owner without any parenting.
		gameObject.transform.position = ownerObject.transform.position;
		gameObject.transform.Translate(new Vector3(0.3f,-7.2f,-1.6f));
		
		if(movementDirection == 1)
		{
			// rotation.z is the quaternion component, not degrees. A limit of 0.6 is about 74
			// degrees of swing. The blade turns at 36 degrees per second while the component is
			// 0.4 or less, and at 18 degrees per second beyond that.
			if(gameObject.transform.rotation.z < 0.6f)
			{
				if(gameObject.transform.rotation.z > 0.4f)
				{
					speedModifier = 1;
				}
				else
				{
					speedModifier = 2;
				}
				gameObject.transform.Rotate(new Vector3(0,0,18*speedModifier * Time.deltaTime));			
			}
			else
			{
				movementDirection = 0;					
			}
		}
		
		// This is not an else-if, so a direction flip made in the block above lets this block run
		// in the same frame.
		if(movementDirection == 0)
		{
			if(gameObject.transform.rotation.z > -0.6f)
			{
				if(gameObject.transform.rotation.z < -0.4f)
				{
					speedModifier = 1;
				}
				else
				{
					speedModifier = 2;
				}
				gameObject.transform.Rotate(new Vector3(0,0,-18*speedModifier * Time.deltaTime));
			}
			else
			{
				movementDirection = 1;					
			}
		}
	}
}
