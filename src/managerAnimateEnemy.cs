/*
 * Cycles an enemy's sprite through list_tex2d on the material of managerActor's actorModel
 * renderer. It advances only while the game is unlocked and the sibling managerEnemy's status is 0
 * or 1. Start shows the first texture, so the list needs at least one entry.
 */
using UnityEngine;



public class managerAnimateEnemy : MonoBehaviour {
	
	
	managerEnemy manager;
	managerGameData gameData;
	
	managerActor manager_actor;
	
	
	public Texture2D[] list_tex2d;
	
	int textureAmount;
	Renderer spriteRenderer;
	
	int currentTexture;
	public float timeDelayAmount = 30;
	float timerDelayAnimation = 1;
	
	
	void Start () {
		
		manager = gameObject.GetComponent(typeof(managerEnemy)) as managerEnemy;
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		gameData = managerGameData.Instance;
		
		spriteRenderer = manager_actor.actorModel.renderer;
		timerDelayAnimation = timeDelayAmount;
		if(spriteRenderer != null){
			Texture2D tempTex = list_tex2d[0] as Texture2D;
			spriteRenderer.material.SetTexture("_MainTex", tempTex);
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if(!gameData.gameLock){
			updateSpriteTexture();
		}
	}
	
	
	void updateSpriteTexture(){
		
		if(spriteRenderer != null && !gameData.gameLock){
			if(manager.status == 0 || manager.status == 1){
				// Counts 30 units per second, so the default delay of 30 changes frames about once
				// a second, wrapping to index 0 after the last texture.
				timerDelayAnimation -= 30*Time.deltaTime;
				if(timerDelayAnimation < 1){
					timerDelayAnimation = timeDelayAmount;
					currentTexture += 1;
				
					if(currentTexture>list_tex2d.Length-1){
						currentTexture = 0;
					}
				
					Texture2D tempTex = list_tex2d[currentTexture] as Texture2D;
				
					spriteRenderer.material.SetTexture("_MainTex", tempTex);
				}
				
				
			}
		}
	}
}
