/*
 * Cycles an NPC sprite through list_tex2d in order, wrapping back to the first texture, and shows
 * a fixed dialogue texture on a second renderer. The animation pauses while the game is locked.
 */
using UnityEngine;

public class managerNPC : MonoBehaviour {
	public Renderer spriteRenderer;
	public Renderer textRenderer;
	public Texture2D[] list_tex2d;
	public Texture2D dialogueText;
	managerGameData gameData;
	int textureAmount;
	int currentTexture;
	public float timeDelayAmount = 30f;
	float timerDelayAnimation = 1f;
	
	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		// Measured in units of 30 per second, so the default of 30 changes frames about once a
		// second.
		timerDelayAnimation = timeDelayAmount;
		
		if (spriteRenderer != null){
			Texture2D newTexture = list_tex2d[0];
			spriteRenderer.material.SetTexture("_MainTex", newTexture);
		}
		if (textRenderer != null){
			textRenderer.material.SetTexture("_MainTex", dialogueText);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameData.gameLock){
			updateSpriteTexture();
		}
	}
	
	void updateSpriteTexture(){
		if (spriteRenderer != null && !gameData.gameLock){
			timerDelayAnimation -= 30f * Time.deltaTime;
			if (timerDelayAnimation < 1f){
				timerDelayAnimation = timeDelayAmount;
				currentTexture += 1;
				// Example: with three textures the index goes 1, 2, then wraps back to 0.
				if (currentTexture > list_tex2d.Length-1){
					currentTexture = 0;
				}
				Texture2D newTexture = list_tex2d[currentTexture];
				spriteRenderer.material.SetTexture("_MainTex", newTexture);
			}
		}
	}
}
