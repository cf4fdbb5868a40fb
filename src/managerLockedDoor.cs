/*
 * Swings open once a hero of openingClass calls openDoor, which forces that hero's attack and sets
 * activated. Update then waits 20 ticks (about two thirds of a second) and turns the door at -70°
 * per second about y until 120° has accumulated.
 */
using UnityEngine;

public class managerLockedDoor : MonoBehaviour {

	public bool activated = false;
	public float rotatedAmount = 0;

	public int openingClass = 4;
	
	private float openDelay = 20;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(activated == true)
		{
			
			if(openDelay > 0)
			{
				openDelay -= 30*Time.deltaTime;
				if(openDelay < 1)
				{
					openDelay = 0;
				}
			}
			
			if(openDelay == 0 && rotatedAmount < 120)
			{
				float rotateSpeed = -70*Time.deltaTime;
				rotatedAmount -= rotateSpeed;
				this.gameObject.transform.Rotate(0, rotateSpeed, 0);
			}
		}
		
	}

	public void openDoor(managerHero inHero, managerAIHero inHeroAI)
	{
		if(inHero.charClass == openingClass && activated == false)
		{
			inHeroAI.forcePerformAttack();
			activated = true;
		}

	}
}
