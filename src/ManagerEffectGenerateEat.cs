using UnityEngine;

/// <summary>
/// Spawns amountToGenerate EffectEat objects and then destroys itself. The first comes after about
/// 0.13 s, then one every 19/30 s.
/// </summary>
public class managerEffectGenerateEat : MonoBehaviour
{
	public GameObject ownerObject;
	public int amountToGenerate = 3;
	private float timerGenerateTime = 5;
	
	// Use this for initialization
	void Start () 
	{	
	}

	// Update is called once per frame
	void Update () 
	{
		// Lifespan the effect.
		if(timerGenerateTime > 0)
		{
			timerGenerateTime -= 30 * Time.deltaTime;
			
			if(timerGenerateTime < 1)
			{
				timerGenerateTime = 20;
				amountToGenerate--;

				GameObject effect_eat = Instantiate(Resources.Load("Gameplay/Effects/EffectEat")) as GameObject; 
		
				// Set to owner position + move location.
				effect_eat.transform.position = gameObject.transform.position;
		
				// Move effect position a little bit.
				effect_eat.transform.Translate(new Vector3(0,8,-3));
	
			}
		}
		
		// A starting amount below 1 destroys this object without spawning anything.
		if(amountToGenerate < 1)
		{
			Destroy(gameObject);	
		}		
	}
}
