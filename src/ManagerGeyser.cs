using UnityEngine;

public class managerGeyser : MonoBehaviour 
{
	private float timerInvertScale = 15;

	public float jumpPower = 100;
	
	public Transform waterGraphic;
				
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Mirrors the water graphic on x every 14/30 s, about 0.47 s.
		timerInvertScale -= 30 * Time.deltaTime;
		
		if(timerInvertScale < 1)
		{
			timerInvertScale = 15;
			
			Vector3 currentScale = waterGraphic.localScale;
			
			currentScale.x *= -1;
			
			waterGraphic.localScale = currentScale;
		}
	}
}
