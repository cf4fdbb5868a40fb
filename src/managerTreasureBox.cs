/*
 * A chest that a hero of classToOpen opens through attemptOpenBox. Opening forces the hero's
 * attack, shows the open texture and, when itemStored is 1 to 3, spawns a gold, small-cake or
 * big-cake pickup at zero scale, 6 up and 1 toward -Z. Update then grows the item by 2 per second
 * until its scale reaches 1, moving it at 30 per second times itemMoveMode. About 0.13 seconds in,
 * timerMoveItem runs out and the mode becomes -0.5, so the item rises roughly 4 units and then
 * sinks at 15 per second until it is full size at about 0.5 seconds.
 */
using UnityEngine;

public class managerTreasureBox : MonoBehaviour {
	private Renderer spriteRenderer;
	public GameObject actorModel;
	
	public int itemStored;//1 is gold prop
	public bool opened;
	public bool animateItem;
	public int classToOpen = 0;
	public GameObject itemGenerated;
	public float itemMoveMode = 1;
	
	public Texture2D tex2D_closed;
	public Texture2D tex2d_open;

	public float timerMoveItem = 5;

	// Use this for initialization
	void Start () {
		// The texture swap on opening goes through actorModel's renderer, not this object's.
		spriteRenderer = actorModel.renderer;
	}	
	// Update is called once per frame
	void Update () {
		if (animateItem) {
			if (itemGenerated != null) {
				if (itemGenerated) {
					if (timerMoveItem > 0) {
						timerMoveItem -= (30 * Time.deltaTime);
						if (timerMoveItem < 1) {
							timerMoveItem = 0;//box animation delay
							itemMoveMode = -0.5f;
						}
					}
					Vector3 inScale;
					// Once the x scale reaches 1, the scale is set to exactly 1 and the animation
					// ends.
					if (itemGenerated.transform.localScale.x < 1) {
						inScale = itemGenerated.transform.localScale;
						inScale += new Vector3(2,2,2)*Time.deltaTime;
						itemGenerated.transform.localScale = inScale;
						itemGenerated.transform.Translate(0,30*Time.deltaTime*itemMoveMode,0);
					}else{
						itemGenerated.transform.localScale = new Vector3(1,1,1);
						animateItem = false;
					}
				}
			}
		}
	}
	
	public void attemptOpenBox (managerHero hero_manager,managerAIHero heroai_manager) {
		if (hero_manager.charClass == classToOpen && !opened) {
			heroai_manager.forcePerformAttack();
			opened = true;
			animateItem = true;
			// Any other itemStored value spawns nothing, but the chest still opens, and Update
			// skips the animation because itemGenerated is null.
			if (itemStored == 1) {
				itemGenerated = Instantiate(Resources.Load("Gameplay/Props/pickup_gold")) as GameObject;
				itemGenerated.transform.position = gameObject.transform.position;
				itemGenerated.transform.Translate(new Vector3(0,6,-1));
				itemGenerated.transform.localScale = Vector3.zero;
			}
			if (itemStored == 2) {
				itemGenerated = Instantiate(Resources.Load("Gameplay/Props/pickup_smallcake")) as GameObject;
				itemGenerated.transform.position = gameObject.transform.position;
				itemGenerated.transform.Translate(new Vector3(0,6,-1));
				itemGenerated.transform.localScale = Vector3.zero;
			}
			if (itemStored == 3) {
				itemGenerated = Instantiate(Resources.Load("Gameplay/Props/pickup_bigcake")) as GameObject;
				itemGenerated.transform.position = gameObject.transform.position;
				itemGenerated.transform.Translate(new Vector3(0,6,-1));
				itemGenerated.transform.localScale = Vector3.zero;
			}
			spriteRenderer.material.SetTexture("_MainTex", tex2d_open);
		}
	}
}
