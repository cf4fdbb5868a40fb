/*
 * Animates a power-up icon lost by a defeated hero: it spins counterclockwise and falls until it
 * touches Terrain. Vertical speed drops from 100 toward -40 at 140 per second. The horizontal
 * speed stays at whatever movement.x holds. The texture comes from
 * gameData.icon_usepowerup[powerID] on the first unlocked Update.
 */
using UnityEngine;

public class managerDefeatedHeroLostPower : MonoBehaviour {
	
	public int powerID = 1;
	
	
	managerGameData gameData;
	
	public Texture2D tex2d_powerup;
	
	
	
	public Renderer graphic;
	
	public bool setGraphic;
	public bool landed;
	
	public Vector3 movement ;
	public int facedDirection;
	
	public float currentGravity = 100;
	public float gravityMax = -40;
	
	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		
		//current sprite to show 
		graphic.material.SetTexture("_MainTex", tex2d_powerup);
	}
	
	//if land on ground permantently change state to landed
	void OnTriggerEnter(Collider collision){
		// Once landed, later trigger contacts are ignored; landing needs terrain below eight units
		// above the object.
		if(!landed){
		if(collision.gameObject.tag == "Terrain"){
			Vector3 closestPointonTerrain;
			closestPointonTerrain = collision.ClosestPointOnBounds(gameObject.transform.position);
			
			if(closestPointonTerrain.y < gameObject.transform.position.y+8){	
				landed = true;
			}
			
		}
		
	}
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!gameData.gameLock && !landed){
			
			// Loading the icon here, rather than in Start, means a powerID set before the first
			// unlocked frame is honored.
			if(!setGraphic){
				setGraphic = true;
				setGraphicTexture();
			}
			
			if(gravityMax != 0){
				if(currentGravity > gravityMax){
					currentGravity -= 140*Time.deltaTime;
				}
			
				if(currentGravity < gravityMax){
					currentGravity = gravityMax;
				}
			}
			
			graphic.transform.Rotate(0,0,-220*Time.deltaTime);
			
			movement.y = currentGravity;
			
			gameObject.transform.Translate(movement*Time.deltaTime);
			
			
		}
		
	}
	
	
	void setGraphicTexture(){
		tex2d_powerup = gameData.icon_usepowerup[powerID];
		graphic.material.SetTexture("_MainTex", tex2d_powerup);
		
		
		
	}
}
