/*
 * At startup, fixes the five equipped power slots to set IDs and copies the matching icons from
 * icon_powerups into the shared game data. Each ID is used directly as an array index, so
 * icon_powerups needs at least 11 entries to reach ID 10.
 */
using UnityEngine;

public class managerSetPowers : MonoBehaviour {
	
	private managerGameData gameData;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		
		gameData.equippedPower1 = 1;
		gameData.equippedPower2 = 8;
		gameData.equippedPower3 = 6;
		gameData.equippedPower4 = 10;
		gameData.equippedPower5 = 3;

		gameData.texture2D_equippedPowerup1 = gameData.icon_powerups[gameData.equippedPower1];
		gameData.texture2D_equippedPowerup2 = gameData.icon_powerups[gameData.equippedPower2];
		gameData.texture2D_equippedPowerup3 = gameData.icon_powerups[gameData.equippedPower3];
		gameData.texture2D_equippedPowerup4 = gameData.icon_powerups[gameData.equippedPower4];
		gameData.texture2D_equippedPowerup5 = gameData.icon_powerups[gameData.equippedPower5];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
