using UnityEngine;

public class managerSignHint : MonoBehaviour {

	private managerGameData gameData;
	public Renderer spriteRenderer;
	public int jobID = 1;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
		// jobID indexes icon_usepowerup and must be a valid index into it.
		Texture2D inTexture = gameData.icon_usepowerup[jobID];
		spriteRenderer.material.SetTexture("_MainTex", inTexture);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
