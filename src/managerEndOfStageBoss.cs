/*
 * After beginMovement is set, lowers this object 14 units per second until it touches a "Terrain"
 * trigger. It then marks itself landed and sets awoken on the managerEndOfStage on the same
 * object.
 */
using UnityEngine;

public class managerEndOfStageBoss : MonoBehaviour 
{
	public bool landed;
	public bool beginMovement;
	private managerEndOfStage manager_endofstage;
	
	// Use this for initialization
	void Start () 
	{
		manager_endofstage = gameObject.GetComponent(typeof(managerEndOfStage)) as managerEndOfStage;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(beginMovement && !landed)
		{
			gameObject.transform.Translate(0, -14 * Time.deltaTime, 0);	
		}
	}
	
	/// <summary>
	/// OnTriggerStay runs every frame that terrain overlaps, so it also catches terrain that was
	/// already touching when movement began.
	/// </summary>
	void OnTriggerStay(Collider collision) 
	{	
		if(beginMovement && !landed && collision.gameObject.tag == "Terrain")
		{
			landed = true;
			manager_endofstage.awoken = true;
		}
	}
}
