using UnityEngine;

public class triggerRollingBoulder : MonoBehaviour {

	public managerRollingBoulder boulder;
	private managerGameData gameData;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void activateBoulder () {
		if (boulder != null) {
			// Unity's bool conversion also rejects a boulder that has been destroyed but not yet
			// nulled.
			if (boulder) {
				if (!boulder.activated) {
					gameData.playSoundEffect(29);//Boulder sound
					boulder.activated = true;
				}
			}
		}
	}
}
