/*
 * Keeps an enemy's AI component disabled from Start until a collider tagged Player enters this
 * trigger. An assigned aiControllerMoveDirection takes the place of lockedComponent.
 */
using UnityEngine;

public class managerEnemyActivator : MonoBehaviour {
	public MonoBehaviour lockedComponent;
	
	public aicontrol_moveDirection aiControllerMoveDirection;
	// Use this for initialization
	void Start () {
		
		if(aiControllerMoveDirection != null){
			lockedComponent = aiControllerMoveDirection;
		}
		
		
		
		if(lockedComponent != null) {
			lockedComponent.enabled = false;
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider collision) {
	// The enabled check means only the first Player entry does anything.
	if(lockedComponent != null && lockedComponent.enabled == false){
		if(collision.gameObject.tag == "Player"){
		

			lockedComponent.enabled = true;
		}
	}
}
}
