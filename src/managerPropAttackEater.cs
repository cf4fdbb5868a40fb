using UnityEngine;

public class managerPropAttackEater : MonoBehaviour {
	
	private float lifespan = 8;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		// 8 units at 30 per second lasts about a quarter of a second.
		lifespan -= (30 * Time.deltaTime);
		if (lifespan < 0.5f) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Attack") {
			// Destroys the whole root of the attack, not only the collider that touched.
			Destroy (collision.gameObject.transform.root.gameObject);
		}
	}
}
