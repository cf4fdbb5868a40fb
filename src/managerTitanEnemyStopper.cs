using UnityEngine;

public class managerTitanEnemyStopper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {}
}
