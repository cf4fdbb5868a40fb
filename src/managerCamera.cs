/*
 * Keeps the camera following one hero out of up to four slots in the shared game data, at offsets
 * that ease toward values chosen by the hero count. Start registers the camera in the game data,
 * sets its starting height and, on widescreen, widens the field of view and raises the height
 * offset. After that, each frame that is not paused moves the camera, changes focus if the focused
 * hero is gone or has no health left, and eases the offsets again. X and Z copy the target's
 * position each frame. Height chases the target and stays at 35 or above.
 */
using UnityEngine;

public class managerCamera : MonoBehaviour {
	public GameObject targetObject;
	public float cameraXOffset = 10;
	public float cameraYOffset = 14;
	public float cameraZOffset = 85;
	
	public float targetCameraXOffset = 0;
	public float targetCameraYOffset = 4;
	public float targetCameraZOffset = 0;
	
	private Vector3 newPosition;
	private float speedY;
	private managerGameData gameData;
	public int currentHeroInFocus = 1;
	private float offsetSizeFromSquareRes;
	private float offsetYFromSquareRes;

	// Use this for initialization
	void Start () {
		gameData = managerGameData.Instance;
	
		// Height starts 7 above the target, and moveCamera eases it from there toward the target
		// height plus cameraYOffset instead of jumping.
		newPosition.y = targetObject.transform.position.y+7;
		speedY = 0;
		
		gameData.currentCamera = gameObject;
		gameData.cameraManager = this;

		// This fills the target offsets for the current hero count, and the next two assignments
		// snap X and Z onto them, so after startup only the height offset eases in.
		adjustDistanceBetweenHeroes();
		
		cameraXOffset = targetCameraXOffset;
		cameraZOffset = targetCameraZOffset;


		// Widescreen adds 8 to the field of view and sets offsetYFromSquareRes to 10, which makes
		// the target height offset 21.5 instead of 11.5.
		if (gameData.aspectRatio == 1) {
			//WIDESCREEN
			offsetSizeFromSquareRes = 8;
			camera.fieldOfView = camera.fieldOfView+offsetSizeFromSquareRes;
			offsetYFromSquareRes = 10;
		}else{
			//SQUARE
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameData.gamePause) {
			moveCamera ();
			attemptChangeHeroInFocus ();
			
			adjustDistanceBetweenHeroes ();
		}		
	}
	
	/// <summary>
	/// One hero, or none, gives Z 80 and X 10, and each extra hero adds 3 to Z and lowers X, up to
	/// Z 89 and X 5 for four heroes. Counts above 4 keep the previous targets. Each offset then
	/// closes 5·deltaTime of its gap per frame until it is within 0.1. For example, X at 10 with a
	/// target of 7 and deltaTime 0.02 moves 0.3, to 9.7.
	/// </summary>
	void adjustDistanceBetweenHeroes () {
		if (gameData.numberOfHeroes<2) {//single
			targetCameraZOffset = 80;
			targetCameraXOffset = 10;
		}
		
		if (gameData.numberOfHeroes==2) {//double
			targetCameraZOffset = 83;
			targetCameraXOffset = 9;
		}
		
		if (gameData.numberOfHeroes==3) {//triple
			targetCameraZOffset = 86;
			targetCameraXOffset = 7;
		}
		
		if (gameData.numberOfHeroes==4) {//quad
			targetCameraZOffset = 89;
			targetCameraXOffset = 5;
		}
		
		if (Mathf.Abs(targetCameraXOffset-cameraXOffset) > 0.1f) {
			cameraXOffset -= (cameraXOffset-targetCameraXOffset)*Time.deltaTime*5;
		}

		targetCameraYOffset = 11.5f+offsetYFromSquareRes;
		if (Mathf.Abs(targetCameraYOffset-cameraYOffset) > 0.1f) {
			cameraYOffset -= (cameraYOffset-targetCameraYOffset)*Time.deltaTime*5;
		}
		
		if (Mathf.Abs(targetCameraZOffset-cameraZOffset) > 0.1f) {
			cameraZOffset -= (cameraZOffset-targetCameraZOffset)*Time.deltaTime*5;
		}
	}

	/// <summary>
	/// When exactly one hero slot is filled, the focused hero is moved into slot 1, its old slot is
	/// cleared and the camera is pointed at it; with focus on slot 1, nothing changes.
	/// </summary>
	void attemptChangeHeartFocus () {
		int inCount = 0;
		if (gameData.manager_hero1!=null) inCount += 1;
		if (gameData.manager_hero2!=null) inCount += 1;
		if (gameData.manager_hero3!=null) inCount += 1;
		if (gameData.manager_hero4!=null) inCount += 1;
		if (inCount == 1) {
			//MOVE HERO IN FOCUS
			if (currentHeroInFocus == 1) {
				if (gameData.manager_hero1 && gameData.manager_hero1 != null) {
				}
			}
			if (currentHeroInFocus == 2) {
				if (gameData.manager_hero2 && gameData.manager_hero2 != null) {
					gameData.manager_hero1 = gameData.manager_hero2;
					gameData.manager_hero2 = null;
					targetObject = gameData.manager_hero1.gameObject;
				}
			}
			if (currentHeroInFocus == 3) {
				if (gameData.manager_hero3 && gameData.manager_hero3 != null) {
					gameData.manager_hero1 = gameData.manager_hero3;
					gameData.manager_hero3 = null;
					targetObject = gameData.manager_hero1.gameObject;
				}
			}
			if (currentHeroInFocus == 4) {
				if (gameData.manager_hero4 && gameData.manager_hero4 != null) {
					gameData.manager_hero1 = gameData.manager_hero4;
					gameData.manager_hero4 = null;
					targetObject = gameData.manager_hero1.gameObject;
				}
			}			
		}
	}
	
	/// <summary>
	/// Only the focused slot is checked: focus moves on if that slot is empty or destroyed, or if
	/// its charHealthCurrent is below 1. The search then steps 1→2→3→4→1 for at most four steps and
	/// takes the first filled slot. For example, focus 2 dead, slot 3 empty, slot 4 filled gives 4.
	/// If every slot is empty, focus comes back to where it started and targetObject is left
	/// unchanged.
	/// </summary>
	void attemptChangeHeroInFocus () {
		bool foundNextFocus = false;
		int deadCount = 0;
		int activeCount = 0;
		if (currentHeroInFocus == 1) {
			if (gameData.manager_hero1 != null && gameData.manager_hero1) {
				activeCount ++;
				if (gameData.manager_hero1.charHealthCurrent<1) {
					foundNextFocus = true;
					deadCount ++;
				}
			}
			// The bool test also catches a hero that Unity has destroyed while the reference is
			// still held.
			if (gameData.manager_hero1 == null || !gameData.manager_hero1) {
				foundNextFocus = true;
			}
		}
		if (currentHeroInFocus == 2) {
			if (gameData.manager_hero2 != null && gameData.manager_hero2) {
				activeCount ++;
				if (gameData.manager_hero2.charHealthCurrent<1) {
					foundNextFocus = true;
					deadCount ++;
				}
			}
			if (gameData.manager_hero2 == null || !gameData.manager_hero2) {
				foundNextFocus = true;
			}
		}
		if (currentHeroInFocus == 3) {
			if (gameData.manager_hero3 != null && gameData.manager_hero3) {
				activeCount ++;
				if (gameData.manager_hero3.charHealthCurrent<1) {
					foundNextFocus = true;
					deadCount ++;
				}
			}
			if (gameData.manager_hero3 == null || !gameData.manager_hero3) {
				foundNextFocus = true;
			}
		}
		if (currentHeroInFocus == 4) {
			if (gameData.manager_hero4 != null && gameData.manager_hero4) {
				activeCount ++;
				if (gameData.manager_hero4.charHealthCurrent<1) {
					foundNextFocus = true;
					deadCount ++;
				}
			}
			if (gameData.manager_hero4 == null || !gameData.manager_hero4) {
				foundNextFocus = true;
			}
		}
		
		if (foundNextFocus) {
			bool foundHero1st = false;
			int repeatLimitHero = 0;
			while (!foundHero1st && repeatLimitHero<4) {
				currentHeroInFocus += 1;
				if (currentHeroInFocus > 4) currentHeroInFocus = 1;
				repeatLimitHero+=1;
				if (currentHeroInFocus == 1) {
					if (gameData.manager_hero1 && gameData.manager_hero1 != null) {
						foundHero1st = true;
						targetObject = gameData.manager_hero1.gameObject;
					}
				}
				if (currentHeroInFocus == 2) {
					if (gameData.manager_hero2 && gameData.manager_hero2 != null) {
						foundHero1st = true;
						targetObject = gameData.manager_hero2.gameObject;
					}
				}
				if (currentHeroInFocus == 3) {
					if (gameData.manager_hero3 && gameData.manager_hero3 != null) {
						foundHero1st = true;
						targetObject = gameData.manager_hero3.gameObject;
					}
				}
				if (currentHeroInFocus == 4) {
					if (gameData.manager_hero4 && gameData.manager_hero4 != null) {
						foundHero1st = true;
						targetObject = gameData.manager_hero4.gameObject;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// speedY is the signed gap between the current height and the target height plus
	/// cameraYOffset, and it is tripled when the gap is over 6. For example, camera at 50 with the
	/// goal at 41.5 gives -8.5×3; at deltaTime 0.02 that moves the camera by -0.51.
	/// </summary>
	void moveCamera () {
		if (targetObject != null && targetObject) {
			if (targetObject) {
				speedY = (newPosition.y - (targetObject.transform.position.y+cameraYOffset))*-1;
				float multiplierSpeedY = 1;
				if (speedY > 6 || speedY < -6) {
					multiplierSpeedY = 3;
				}
				// If this step would reach 35 or lower, the height is pinned to 35 and the step is
				// cancelled.
				if (newPosition.y+speedY*gameData.deltaTime*multiplierSpeedY <= 35) {
					newPosition.y = 35;
					speedY = 0;
				}
				if (speedY > -0.1f && speedY < 0.1f) {
				}
				
				newPosition.x = targetObject.transform.position.x+cameraXOffset;
				newPosition.y += (speedY * gameData.deltaTime * multiplierSpeedY);
				newPosition.z = targetObject.transform.position.z-cameraZOffset;
				gameObject.transform.position = newPosition;
			}
		}
	}
}
