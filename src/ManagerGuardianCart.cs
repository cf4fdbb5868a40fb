/*
 * Moves a tilting cart platform step by step toward targetLocation, driven by two sensors that the
 * player steps on. While currentSide is 0 and the right sensor is weighted, the platform tilts
 * negatively and the cart advances. When the tilt reaches -0.8 the side flips to 1, both sensors
 * are blocked for a short delay, and the left sensor then drives a positive tilt. When the cart
 * comes within 2 units of the target it stops for good, its boundaries turn off and the finished
 * move sign is enabled. Everything pauses while gameData.gameLock is set.
 */
using UnityEngine;

public class managerGuardianCart : MonoBehaviour 
{
	private managerGameData gameData;	
	
	public Collider boundaryLeft;
	public Collider boundaryRight;
	public managerGuardianCartSensor sensorLeft;
	public managerGuardianCartSensor sensorRight;
	public GameObject platform;
	public Collider movesignLeft;
	public Collider movesignRight;
	public Collider finishedMovesign;

	private float maxrotation = 0.8f;
	private float minrotation = -0.8f;
	public float currentRotation;
	public GameObject targetLocation;
	public Vector3 targetPosition;
	public bool activated;
	public bool finished;
	public int currentSide;
	private float timer_startDelay = 50;
	
	public float movementSpeed = 9.0f;
	
	// Heroes
	public managerActor[] list_Heroes;
	
	void Start () 
	{
		gameData = managerGameData.Instance;		

		// The target and the starting tilt are read once. Note that eulerAngles.z is in the 0 to
		// 360 range.
		targetPosition = targetLocation.transform.position;
		currentRotation = platform.transform.rotation.eulerAngles.z;
		
		// This replaces any value set in the inspector.
		movementSpeed = 9.0f;
	}

	void Update () 
	{
		if(!gameData.gameLock && !finished)
		{
			// Check targeted position.
			if(Vector3.Distance(gameObject.transform.position, targetPosition) < 2)
			{
				// The check runs before the side blocks, and both blocks test !finished, so the
				// cart stops moving in the same frame it arrives.
				finished = true;
				
				boundaryLeft.enabled = false;
				boundaryRight.enabled = false;
				boundaryLeft.isTrigger = true;
				boundaryRight.isTrigger = true;

				movesignLeft.enabled = false;
				movesignRight.enabled = false;
				finishedMovesign.enabled = true;
			}
		
			// Going left.
			if(currentSide == 0 && !finished)
			{
				if(sensorRight.weight > 0)
				{
					if(sensorRight.delay == 0)
					{
						// Start the activation process.
						if(!activated)
						{
							// The start delay counts 50 at 30 per second, about 1.7 s. After that
							// the boundaries become solid colliders. Tilting and moving are
							// outside this check, so they already run during the delay.
							if(timer_startDelay > 0)
							{
								timer_startDelay -= 30*Time.deltaTime;
								
								if(timer_startDelay < 0.5f)
								{
									timer_startDelay = 0;
								}
							}
							else
							{
								activated = true;
								
								boundaryLeft.enabled = true;
								boundaryRight.enabled = true;
								boundaryLeft.isTrigger = false;
								boundaryRight.isTrigger = false;
							}
						}
						
						if(currentRotation > minrotation)
						{
							// The platform tilts 2 degrees per second. From a tilt of 0, reaching
							// -0.8 takes 0.4 s, during which the cart moves 9 × 0.4 = 3.6 units.
							float rotation_ammount = -0.1f * 20 * Time.deltaTime;
							float movement = movementSpeed * Time.deltaTime;
							
							platform.transform.Rotate(new Vector3(0,0,rotation_ammount));
							currentRotation += rotation_ammount;
							
							// Both sides move the cart along its positive local x axis; only the
							// tilt direction differs.
							gameObject.transform.Translate(new Vector3(movement,0,0));
							
							if(currentRotation <= minrotation)
							{
								currentSide = 1;
								
								// Both sensors get the same delay, so they ignore new entries for
								// the same short time after a side change.
								sensorRight.delay = 10;
								sensorLeft.delay = 10;
							}
						}		
					}
				}
			}
			
			// Going right.
			if(currentSide == 1 && !finished)
			{
				if(sensorLeft.weight > 0)
				{
					// The right sensor's delay is checked here too; both delays are always set
					// together.
					if(sensorRight.delay == 0)
					{
						// Start the activation process.
						if(!activated)
						{
							if(timer_startDelay > 0)
							{
								timer_startDelay -= 30*Time.deltaTime;
								
								if(timer_startDelay < 0.5f)
								{
									timer_startDelay = 0;
								}
							}
							else
							{
								activated = true;
								
								boundaryLeft.enabled = true;
								boundaryRight.enabled = true;
								boundaryLeft.isTrigger = false;
								boundaryRight.isTrigger = false;
							}
						}
						
						if(currentRotation < maxrotation)
						{
							float rotation_ammount = 0.1f * 20 * Time.deltaTime;	
							float movement = movementSpeed * Time.deltaTime;
							
							platform.transform.Rotate(new Vector3(0,0,rotation_ammount));
							currentRotation += rotation_ammount;
							
							gameObject.transform.Translate(new Vector3(movement,0,0));
							
							if(currentRotation >= maxrotation)
							{
								currentSide = 0;	
								
								sensorRight.delay = 10;
								sensorLeft.delay = 10;
							}
						}
					}				
				}
			}
		}
	}
}
