/*
 * Pulses its scale between 1 and 1.5, at 0.3 units per second on each axis, while spinning the
 * graphic at 300° per second times rotateSpeed; all of it is frozen while gameData.gameLock is
 * set.
 */
using UnityEngine;

public class managerMagicUseEffect : MonoBehaviour {

	public float rotateSpeed = 1;
	
	public GameObject graphic;

	/// <summary>
	/// 0 grows toward 1.5 and 1 shrinks toward 1, so each half of the pulse takes about 1.7 s.
	/// </summary>
	private int scaleMode;
	

	// managers
	private managerGameData gameData;
	
	// Use this for initialization
	void Start () {
	
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!gameData.gameLock)
		{
			// Scale in
			if(scaleMode == 0)
			{
				Vector3 sizeCheck = this.gameObject.transform.localScale;
				if(sizeCheck.x < 1.5f)
				{
					Vector3 scaleZoom = this.gameObject.transform.localScale;
					scaleZoom.x += 0.3f * Time.deltaTime;
					scaleZoom.y += 0.3f * Time.deltaTime;
					scaleZoom.z += 0.3f * Time.deltaTime;
					this.gameObject.transform.localScale = scaleZoom;
					
					if(scaleZoom.x > 1.5f)
					{scaleMode = 1;}
				}
			}
			
			// Scale out
			if(scaleMode == 1)
			{
				// Overshoot past either bound is kept, because the scale is never snapped back to
				// 1 or 1.5.
				if(this.gameObject.transform.localScale.x > 1)
				{
					Vector3 scaleZoom = this.gameObject.transform.localScale;
					scaleZoom.x -= 0.3f * Time.deltaTime;
					scaleZoom.y -= 0.3f * Time.deltaTime;
					scaleZoom.z -= 0.3f * Time.deltaTime;
					this.gameObject.transform.localScale = scaleZoom;
					
					if(scaleZoom.x <= 1)
					{scaleMode = 0;}
				}
			}
			
			graphic.transform.Rotate(0, 0, 300 * Time.deltaTime * rotateSpeed);
		}
	}
	
	
}
