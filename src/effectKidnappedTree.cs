/*
 * Once an object tagged Enemy touches this trigger, the graphic spins each frame and shrinks
 * toward a scale of 0.1, and then the whole object slides along its local x axis. A white flash
 * prefab spawns on the first contact only.
 */
using UnityEngine;

public class effectKidnappedTree : MonoBehaviour {
	bool taken;
	public Renderer graphic;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (taken){
			graphic.transform.Rotate(new Vector3 (0,0,500*Time.deltaTime));
			if (graphic.transform.localScale.x > 0.1f){
				graphic.transform.localScale -= new Vector3(0.2f,0.2f,0.2f) * Time.deltaTime;
			} else {
				gameObject.transform.Translate(new Vector3(18,0,0) * Time.deltaTime);
			}
		}
	}
	
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Enemy"){
			if (!taken){
				taken = true;
				GameObject effectObject = Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
			}
		}
	}
}
