/*
 * Animates a defeated hero that spins while flying sideways. facedDirection 0 moves it +10 on x
 * and 1 moves it -10. Vertical speed falls from 80 toward -40, so it rises, then drops. Touching
 * Terrain switches to the landed texture and stops all motion for good.
 */
using UnityEngine;

public class managerDefeatedHero : MonoBehaviour {
	
	
	
	
	managerGameData gameData;
	
	public Texture2D tex2d_hurt;
	public Texture2D tex2d_landed;
	
	
	public Renderer graphic;
	
	bool landed;
	public Vector3 movement ;
	public int facedDirection;
	
	public float currentGravity = 80;
	public float gravityMax = -40;
	
	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		
		//current sprite to show 
		graphic.material.SetTexture("_MainTex", tex2d_hurt);
	}
	
	//if land on ground permantently change state to landed
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "Terrain"){
			Vector3 closestPointonTerrain;
			closestPointonTerrain = collision.ClosestPointOnBounds(gameObject.transform.position);
			
			// Counts as landing only when the terrain's closest bounds point lies below six units
			// above this object.
			if(closestPointonTerrain.y < gameObject.transform.position.y+6){	
				graphic.material.SetTexture("_MainTex", tex2d_landed);
				landed = true;
				
				Quaternion newRotate = graphic.transform.rotation;
				newRotate.z = 0;
				graphic.transform.rotation = newRotate;
			}
			
		}
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!landed && !gameData.gameLock){
			
			
			// A gravityMax of 0 keeps vertical speed fixed; otherwise 80 reaches -40 in about 0.86
			// seconds at 140 per second.
			if(gravityMax != 0){
				if(currentGravity > gravityMax){
					currentGravity -= 140*Time.deltaTime;
				}
			
				if(currentGravity < gravityMax){
					currentGravity = gravityMax;
				}
			}
			
			graphic.transform.Rotate(0,0,400*Time.deltaTime);
			
			if(facedDirection == 0){
				movement.x = 10;
			}
			if(facedDirection == 1){
				movement.x = -10;
			}
			movement.y = currentGravity;
			
			gameObject.transform.Translate(movement*Time.deltaTime);
			
			
		}
		
	}
}
