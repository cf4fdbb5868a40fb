using UnityEngine;

/// <summary>
/// Holds the hero still until it switches to targetJob, then releases it and removes itself.
/// </summary>
public class managerHeroDelayerForJob : MonoBehaviour {

	public managerHero targetHero;
	public int targetJob = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(targetHero != null)
		{
			if(targetHero.charClass != targetJob)
			{
				targetHero.movementLock = true;
			} else {
				targetHero.movementLock = false;
				Destroy(this.gameObject);
			}
		}
	}
}
