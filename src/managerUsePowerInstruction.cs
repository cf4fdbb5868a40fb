/*
 * A hint sign that shows tex2d_first while selectedNewPowerup is 0 and tex2d_second otherwise. It
 * removes its whole root once targetHero's class equals the delayer's targetJob.
 */
using UnityEngine;

public class managerUsePowerInstruction : MonoBehaviour {
	
	public Texture2D tex2d_first;
	public Texture2D tex2d_second;
	private managerGameData gameData;
	private Renderer spriteRenderer;
	public managerHero targetHero;
	public managerHeroDelayerForJob delayer;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		spriteRenderer = gameObject.renderer;
	}
	
	// Update is called once per frame
	void Update () {
		if(targetHero.charClass == delayer.targetJob) {
			// Unity destroys the object at the end of the frame, so the texture below is still set
			// on this frame.
			Destroy(this.transform.root.gameObject);
		}
		if (gameData.selectedNewPowerup == 0) {
			spriteRenderer.material.SetTexture("_MainTex",tex2d_first);
		}else{
			spriteRenderer.material.SetTexture("_MainTex",tex2d_second);
		}
	}
}
