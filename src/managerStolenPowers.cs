/*
 * While the game is unlocked, turns this object 50 degrees per second about Z and each of the five
 * power objects -200 degrees per second about their own Z. Both rates are scaled by
 * speedMultiplier, so a value of 2 doubles them.
 */
using UnityEngine;

public class managerStolenPowers : MonoBehaviour {
	
	private managerGameData gameData;
	public GameObject power1;
	public GameObject power2;
	public GameObject power3;
	public GameObject power4;
	public GameObject power5;
	public float speedMultiplier = 1;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameData.gameLock) {
			performAnimation ();
		}
	}

	void performAnimation () {
		gameObject.transform.Rotate(new Vector3(0,0,50 * speedMultiplier * Time.deltaTime));
		power1.transform.Rotate (new Vector3(0,0,-200 * speedMultiplier * Time.deltaTime));
		power2.transform.Rotate (new Vector3(0,0,-200 * speedMultiplier * Time.deltaTime));
		power3.transform.Rotate (new Vector3(0,0,-200 * speedMultiplier * Time.deltaTime));
		power4.transform.Rotate (new Vector3(0,0,-200 * speedMultiplier * Time.deltaTime));
		power5.transform.Rotate (new Vector3(0,0,-200 * speedMultiplier * Time.deltaTime));
	}
}
