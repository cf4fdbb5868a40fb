/*
 * Fires projectiles on a fixed cadence. While activated and the game is not locked, a tick timer
 * counts down at 30 per second. Each time it runs out, a prefab is loaded from Resources, placed
 * at the shooter and given a horizontal velocity and facing through its managerHazard component.
 */
using UnityEngine;

public class managerHazardShooter : MonoBehaviour {
	
	
	public int faceDirection;
	
	public bool activated = true;
	public float offsetStartX;
	public float offsetStartY = -1;
	
	public bool deactivatable = true;
	public string projectilePrefabName = "hazard_fireball"; // Fireball
	public float shootDelayTime = 10;
	/// <summary>
	/// Counted in ticks of 1/30 s and reset to shootDelayTime after each shot, so the default 10
	/// fires roughly every 0.3 s.
	/// </summary>
	private float timerDelayAttack = 10;
	
	public int immunePlayerClass = 5;
	public int destroyByClass = 5;
	
	public int projectileHorzSpeed = 16;
	
	private managerGameData gameData;
	
	
	void Start () {
		
		gameData = managerGameData.Instance;
		
		if(faceDirection == 1)
		{
			Vector3 mirrorReversed = this.gameObject.transform.localScale;
			mirrorReversed.x *= -1;
			this.gameObject.transform.localScale = mirrorReversed;
		}
	}
	
	void Update () {
		
		if(activated && !gameData.gameLock){
			timerDelayAttack -= 30* gameData.deltaTime;
			if(timerDelayAttack < 1)
			{
				float fireOffset = 0;
				timerDelayAttack = shootDelayTime;
				GameObject projectile = Instantiate(Resources.Load("Gameplay/Props/"+projectilePrefabName)) as GameObject;
				projectile.transform.position = this.gameObject.transform.position;
				
				managerHazard hazardData = projectile.GetComponent(typeof(managerHazard)) as managerHazard;
				
				// Only faceDirection 0 (left, negative x) and 1 (right) set velocity and offset;
				// any other value leaves the prefab's own movement and no x offset.
				if(faceDirection == 0)
				{
					fireOffset = -7;
					hazardData.movement = new Vector3(projectileHorzSpeed*-1, 0, 0);
				}
				if(faceDirection == 1)
				{
					fireOffset = 7;
					hazardData.movement = new Vector3(projectileHorzSpeed, 0, 0);
				}
				
				hazardData.faceDirection = faceDirection;
				
				projectile.transform.Translate(new Vector3(fireOffset, offsetStartY, 1));
				
			}
		}
		
		
	}
}
