/*
 * Turns off the managerHazardShooter on this object on the first frame ownerActor is null or
 * destroyed; it is never switched back on here.
 */
using UnityEngine;

public class aicontrol_deactivateShooterOnDeath : MonoBehaviour {

	public GameObject ownerActor;
	public managerHazardShooter manager_shooter;

	private void Start () {
		this.manager_shooter = (managerHazardShooter)this.gameObject.GetComponent(typeof(managerHazardShooter));
	}

	private void Update () {
		if(ownerActor == null || (null == ownerActor) )
		{
			manager_shooter.enabled = false;
		}
	}
}
