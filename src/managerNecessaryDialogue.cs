 /*
  * Shows a one-off dialogue that holds the game. If gameData.currentBestTime is not 999, it
  * removes itself at Start. Otherwise a player entering the trigger starts three stages: grow in,
  * hold for timerActive ticks with gameLock set, then shrink and destroy. Nothing advances while
  * gamePause is true.
  */
 using UnityEngine;

public class managerNecessaryDialogue : MonoBehaviour {

	public bool activated = false;
	
	public GameObject graphic;
	/// <summary>
	/// 0 grows in, 1 holds, 2 shrinks out.
	/// </summary>
	private int dialogueMode = 0;
	
	public float timerActive = 90;
	
	// managers
	private managerGameData gameData;
	
	// Use this for initialization
	void Start () {
	
		gameData = managerGameData.Instance;
		
		if(gameData.currentBestTime != 999)
		{
			Destroy(this.gameObject);
		}
		
	}
	
	void OnTriggerEnter(Collider collision) {
		
			if(collision.gameObject.tag == "Player" && activated == false)
			{
				if(dialogueMode == 0)
				{activated = true;}
			}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gameData.gamePause == false)
		{
	
			if(activated == true)
			{
				
				if(dialogueMode == 0)
				{
					gameData.gameLock = true;
					Vector3 scaleZoom = this.gameObject.transform.localScale;
						
					// Only x is capped at 1; y and z keep growing until x passes 0.98, and then
					// all three are snapped to 1.
					if(scaleZoom.x < 1.0f)
					{scaleZoom.x += 0.6f * Time.deltaTime;}
						
					scaleZoom.y += 0.6f * Time.deltaTime;
					scaleZoom.z += 0.6f * Time.deltaTime;
					
					this.gameObject.transform.localScale = scaleZoom;
					if(scaleZoom.x > 0.98f)
					{
						this.gameObject.transform.localScale = new Vector3(1, 1, 1);
						dialogueMode = 1;
					}
				}
				
				
				if(dialogueMode == 1)
				{
					if(timerActive > 0)
					{
						gameData.gameLock = true;
						// The default of 90 ticks holds the game for about 3 s.
						timerActive -= 30*Time.deltaTime;
						if(timerActive < 1)
						{
							timerActive = 0;
							dialogueMode = 2;
							gameData.gameLock = false;
						}
					}
				}
				
				// Stage 2 starts in the same frame that stage 1 releases the lock, unless other
				// code has locked the game again.
				if(dialogueMode == 2 && gameData.gameLock == false)
				{
					Vector3 scaleZoom = this.gameObject.transform.localScale;
						
					if(scaleZoom.x > 0.0f)
					{scaleZoom.x -= 0.8f * Time.deltaTime;}
						
						
					scaleZoom.y -= 0.8f * Time.deltaTime;
					scaleZoom.z -= 0.8f * Time.deltaTime;
					
					this.gameObject.transform.localScale = scaleZoom;
					if(scaleZoom.x < 0.1f)
					{
						this.gameObject.transform.localScale = new Vector3(0, 0, 0);
						Destroy(this.gameObject);
					}
				}
				
			}
		}
	}
}
