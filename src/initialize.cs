using UnityEngine;

public class initialize : MonoBehaviour {

	// Framerate cap
	
	private float timerDelay = 5f;
	
	// Use this for initialization
	void Start () 
	{
		// The cap is set before the splash loads and persists across scenes.
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timerDelay > 0f)
		{
			// About 5/30 s passes before the splash scene loads.
			timerDelay -= 30.0f * Time.deltaTime;
			if (timerDelay < 1f)
			{
				timerDelay = 0;
				Application.LoadLevel("scene_splash1");
			}
		}
	}
}
