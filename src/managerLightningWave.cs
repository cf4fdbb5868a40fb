/*
 * Flickers a graphic for about 1.3 s (40 ticks at 30 per second) and then destroys itself. Roughly
 * every 5 ticks the renderer toggles, and each time it is shown it is mirrored on x and given an
 * added random 0–270° roll, so successive flashes differ.
 */
using UnityEngine;

public class managerLightningWave : MonoBehaviour {

	public Renderer graphic;

	private float timerSwitchGraphics = 5;
	private float timerLifespan = 40;
	
	private int displayMode = 1; //1 # visible 0 # invisible
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(timerLifespan > 0)
		{
			timerLifespan -= 30*Time.deltaTime;
			if(timerLifespan < 1)
			{
				Destroy(this.gameObject);
			}
		}
		
		timerSwitchGraphics -= 30* Time.deltaTime;
		if(timerSwitchGraphics < 1){
			timerSwitchGraphics = 5;
			
			if(displayMode == 1)
			{
				graphic.enabled = true;
				displayMode = 0;
				
				Vector3 mirrorReversed = graphic.transform.localScale;
				mirrorReversed.x *= -1;
				graphic.transform.localScale = mirrorReversed;
				
				graphic.transform.Rotate(0, 0, Random.Range(0f,270f));
				
			}  else {
				displayMode = 1;
				graphic.enabled = false;
			}
			
		}
	}
}
