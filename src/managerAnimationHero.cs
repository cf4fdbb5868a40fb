/*
 * Each frame, sets the hero's texture from gameData's sprite lists. A characterType of 1 picks the
 * female list; either list is indexed by charClass, then by managerActor.currentSpriteSet. Other
 * code changes the shown frame by setting currentSpriteSet.
 */
using UnityEngine;
using System.Collections;

public class managerAnimationHero : MonoBehaviour {
	
	managerHero manager;
	managerGameData gameData;
	
	managerActor manager_actor;
	
	Renderer spriteRenderer;
	
	Texture2D spriteTexture2D;
	
	// Use this for initialization
	void Start () {
		
		manager = gameObject.GetComponent(typeof(managerHero)) as managerHero;
		manager_actor = gameObject.GetComponent(typeof(managerActor)) as managerActor;
		gameData = managerGameData.Instance;
		
		spriteRenderer = manager_actor.actorModel.renderer;
		
	}
	
	// Update is called once per frame
	void Update () {
		updateSpriteTexture();
	}
	
	
	
	void updateSpriteTexture(){
		
		if(spriteRenderer != null){
			ArrayList usespritearray =  gameData.list_texture2DHeroSprites[manager.charClass];
			if(manager.characterType == 1){
				 usespritearray = gameData.list_texture2DHeroFemaleSprites[manager.charClass];
			}
			spriteTexture2D = usespritearray[manager_actor.currentSpriteSet] as Texture2D;
			spriteRenderer.material.SetTexture("_MainTex", spriteTexture2D);
			
		}
		
		
	}
	
}
