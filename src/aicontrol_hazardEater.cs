/*
 * Destroys the whole root object of anything tagged Hazard that enters this trigger, not just the
 * colliding child.
 */
using UnityEngine;

public class aicontrol_hazardEater : MonoBehaviour {

	private void Start () {
	}

	private void Update () {
	}

	private void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Hazard")
		{
			Destroy(collision.gameObject.transform.root.gameObject);
		}
	}	
}
