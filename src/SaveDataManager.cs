using UnityEngine;

/// <summary>
/// Save point: stores the 64 entries of managerGameData.saveData in PlayerPrefs, one key an entry,
/// and removes its own object. managerGameData reads the entries back in Awake.
/// </summary>
public class SaveDataManager : MonoBehaviour {

	public const string keyPrefix = "saveData";

	// Saves at once, because a scene load can follow in the same frame as the save point.
	void Awake () {
		managerGameData gameData = managerGameData.Instance;
		for (int i = 0; i < gameData.saveData.Count; i++){
			PlayerPrefs.SetString(keyPrefix + i, gameData.saveData[i]);
		}
		PlayerPrefs.Save();
		Destroy(gameObject);
	}
}
