using UnityEngine;

public class managerRisingBossDoor : MonoBehaviour {
	
	public float movementAmount = 25;
	private bool finished;
	private managerGameData gameData;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (!finished) {
			if (!gameData.gameLock) {
				gameObject.transform.Translate(new Vector3(0,6*Time.deltaTime,0));
				// Rises 6 units per second until movementAmount is used up; the default 25 takes
				// about 4 seconds.
				movementAmount -= (6*Time.deltaTime);
				if (movementAmount < 1) {
					finished = true;
				}
			}
		}
	}
}
