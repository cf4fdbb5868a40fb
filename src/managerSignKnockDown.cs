using UnityEngine;

public class managerSignKnockDown : MonoBehaviour {
	
	private bool hit;
	public Renderer graphic;

	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {
		if (hit) {
			//if x is 180 +- then sign already knocked down
			if (gameObject.transform.rotation.x<0.65f) {
				gameObject.transform.Rotate(new Vector3(100*Time.deltaTime,0,0));
			}
		}
	}
	
	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Enemy") {
			// Only enemies knock the sign over, and they do it once.
			if (!hit) hit = true;
		}
	}
}
