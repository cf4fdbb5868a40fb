/*
 * Turns mouse, touch, gyro, accelerometer and button input into changes on the shared
 * managerGameData. Swipes and shakes set forceMoveDirection, and tapping one of five bottom-edge
 * slots selects an equipped power. Dragging that power onto a hero, or double-tapping the slot,
 * applies it through attemptChangeClass; tapping a hero makes it wait and focuses the camera on
 * it. Update runs these handlers only while the game is neither locked nor blocked by
 * preventPowerChange, but pause handling runs every frame. Hit areas are resolutionScale-scaled
 * boxes in bottom-up screen pixels, and timers drain at 30 units per second.
 */
using System;
using UnityEngine;

public class managerGameplayControl : MonoBehaviour
{
    private managerGameData gameData;
    private float resolutionScale;
    /// <summary>
    /// Gyro rate and acceleration magnitude must exceed this to count as shaking; Start replaces
    /// the default.
    /// </summary>
    private float shakeThreshold = 1.4f;
    private float shakepower = 120f;
    /// <summary>
    /// Double-tap window: set to 10 on a first slot tap and drained at 30 per second, so it lasts
    /// about a third of a second.
    /// </summary>
    private float doubletap_delay;
    /// <summary>
    /// Slot value recorded by the first tap; the second tap must match it.
    /// </summary>
    private int doubletap_classID;
    /// <summary>
    /// Set when a selected power is released, so a second tap counts only after the finger has
    /// lifted.
    /// </summary>
    private bool doubletap_released;
    private float screenwidth;
    private float screenheight;
    /// <summary>
    /// Seconds since the last press, counted only while checkTouchTime is set, for the swipe's
    /// 0.4-second limit.
    /// </summary>
    private float touchTime;
    private float swipeDistance;
    private bool checkTouchTime;
    /// <summary>
    /// Press position, compared with the release position to measure a swipe.
    /// </summary>
    private Vector2 startTouchPosition;
    public bool forceLowShakeSensitivity;

    private void Start()
    {
        // The flag is forced on here, so the low-sensitivity values below always replace the field
        // defaults.
        forceLowShakeSensitivity = true;
        if (forceLowShakeSensitivity)
        {
            shakepower = 130f;
            shakeThreshold = 1.15f;
        }
        screenheight = Screen.height * 1f;
        screenwidth = Screen.width * 1f;
        // Layout assumes a 640-pixel-high reference. For example, a 1080-pixel screen gives
        // 1.6875, and an aspectRatio of exactly 1 then cuts that by a quarter.
        resolutionScale = screenheight / 640f;
        gameData = managerGameData.Instance;
        gameData.preventPowerChange = false;
        if (gameData.aspectRatio == 1f)
        {
            resolutionScale *= 0.75f;
        }
    }

    private void Update()
    {
        if (!gameData.gameLock && !gameData.preventPowerChange)
        {
            // -1 and -2 are Unity's SleepTimeout.NeverSleep and SystemSetting: the screen stays
            // awake in play and follows the device setting while locked.
            Screen.sleepTimeout = -1;
            checkSwipeInput();
            if (doubletap_delay > 0f)
            {
                // Once the window drops below 1, the recorded slot and release flag are cleared so
                // the next slot tap starts a fresh pair.
                doubletap_delay -= 30f * Time.deltaTime;
                if (doubletap_delay < 1f)
                {
                    doubletap_delay = 0f;
                    doubletap_classID = 0;
                    doubletap_released = false;
                }
            }
            if (!gameData.cinematicLock)
            {
                performMouseCheck();
                checkShakeDevice();
            }
        }
        else
        {
            Screen.sleepTimeout = -2;
        }
        // Runs outside the lock check, so pause and menu taps still register while gameLock is
        // set.
        togglePause();
    }

    private void checkSwipeInput()
    {
        // Swipes count only with swipe control enabled, stageStatus 0 and no power selected, so
        // dragging a power does not also move heroes.
        if (gameData.enableSwipeControlDirection && gameData.stageStatus == 0 && gameData.selectedNewPowerup == 0 && !gameData.gameLock && 
        !gameData.gameLock)
        {
            if (checkTouchTime)
            {
                touchTime += Time.deltaTime;
            }
            if (Input.GetMouseButtonDown(0))
            {
                touchTime = 0f;
                checkTouchTime = true;
                startTouchPosition = Input.mousePosition;
            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector2 vector = Input.mousePosition;
                // A flick is a release within 0.4 s after moving more than 200 × resolutionScale
                // pixels. At scale 1.5 the limit is 300, so a drag from x 100 to 450 gives 100 −
                // 450 = −350 and sets 60. The mirror drag sets −60.
                if (touchTime < 0.4f)
                {
                    if (startTouchPosition.x - vector.x < -200f * resolutionScale)
                    {
                        gameData.playSoundEffect(28);
                        gameData.forceMoveDirection = 60f;
                    }
                    if (startTouchPosition.x - vector.x > 200f * resolutionScale)
                    {
                        gameData.playSoundEffect(28);
                        gameData.forceMoveDirection = -60f;
                    }
                }
                // Cleared on every release, fast or slow, so touchTime stops counting until the
                // next press.
                checkTouchTime = false;
            }
        }
    }

    private void checkShakeDevice()
    {
        // Each shake source below adds shakepower × deltaTime, and sources stack within one frame;
        // a gyro rate beyond ±shakeThreshold on x or y counts as one source.
        float num = Input.gyro.rotationRateUnbiased.x;

        float num2 =  Input.gyro.rotationRateUnbiased.y;
        if (num < -1f * shakeThreshold || num2 < -1f * shakeThreshold || num > 1f * shakeThreshold || num2 > 1f * shakeThreshold)
        {
            gameData.earthquakePower += shakepower * Time.deltaTime;
        }
        // Three or more fingers on the screen also count as shaking.
        if (Input.touchCount >= 3)
        {
            gameData.earthquakePower += shakepower * Time.deltaTime;
        }
        // Input.acceleration is in g, so a device at rest reads about 1; only motion pushing the
        // magnitude past 1.15 adds power.
        if (Input.acceleration.magnitude > shakeThreshold)
        {
            gameData.earthquakePower += shakepower * Time.deltaTime;
        }
        // The Jump button is a separate source that fills at 240 per second.
        if (Input.GetButton("Jump"))
        {
            gameData.earthquakePower += 240f * Time.deltaTime;
        }
        // With one source at 130 per second and 30 per second of decay below, the net gain is 100
        // per second, so the push fires after about 0.38 s. Jump alone takes about 0.18 s.
        if (gameData.earthquakePower > 38f)
        {
            managerAIHero managerAIHero = gameData.cameraManager.targetObject.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
            if (managerAIHero != null)
            {

                // Pushes the camera's focused hero 6 the way it faces: −6 when faceDirection is 0,
                // otherwise +6.
                if (managerAIHero.manager_actor.faceDirection == 0)
                {
                    gameData.forceMoveDirection = -6f;
                }
                else
                {
                    gameData.forceMoveDirection = 6f;
                }
            }
            if (gameData.useHandheld)
            {
                Handheld.Vibrate();
            }
            // Resetting to 0 means a held shake produces repeated pushes, each after a fresh
            // build-up.
            gameData.earthquakePower = 0f;
        }
        if (gameData.earthquakePower > 0f)
        {
            // Decay runs after the trigger test, so power gathered this frame is tested before it
            // drains.
            gameData.earthquakePower -= 30f * Time.deltaTime;
            if (gameData.earthquakePower < 1f)
            {
                gameData.earthquakePower = 0f;
            }
        }
    }

    private void togglePause()
    {
        // Mouse y is bottom-up here, so positive offsets move a region up the screen.
        if (Input.GetMouseButtonDown(0) && !gameData.preventPowerChange)
        {
            Vector2 vector = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // While paused, a tap in the box 100–200 units left of centre, spanning 100 below to
            // 90 above centre, unpauses the game. It then runs attemptChangeClass on each filled
            // hero slot while selectedNewPowerup holds 12. The tap is skipped when saveData entry
            // 63 is "999" or currentWorld is 7.
            if (gameData.saveData[63] != "999" && gameData.currentWorld != 7 && gameData.gamePause && vector.x < screenwidth / 2f - 100f * resolutionScale && vector.x > screenwidth / 2f - 200f * resolutionScale && vector.y > screenheight / 2f - 100f * resolutionScale && vector.y < screenheight / 2f + 90f * resolutionScale)
            {
                gameData.playSoundEffect(9);
                gameData.gamePause = false;
                gameData.gameLock = false;
                gameData.selectedNewPowerup = 12;
                if (gameData.manager_hero1)
                {
                    managerAIHero managerAIHero = gameData.manager_hero1.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.attemptChangeClass();
                }
                if (gameData.manager_hero2)
                {
                    managerAIHero managerAIHero = gameData.manager_hero2.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.attemptChangeClass();
                }
                if (gameData.manager_hero3)
                {
                    managerAIHero managerAIHero = gameData.manager_hero3.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.attemptChangeClass();
                }
                if (gameData.manager_hero4)
                {
                    managerAIHero managerAIHero = gameData.manager_hero4.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.attemptChangeClass();
                }
                gameData.playSoundEffect(22);
                // Cleared at once so the value 12 does not linger as a selected slot.
                gameData.selectedNewPowerup = 0;
            }
            // Pause toggle: a 90-unit square in the top-right corner.
            if (vector.y > screenheight - 90f * resolutionScale && vector.x > screenwidth - 90f * resolutionScale && vector.y < screenheight && vector.x < screenwidth)
            {
                bool flag = false;
                // A lock without a pause is left alone: the corner neither pauses the game nor
                // unlocks it.
                if (gameData.gameLock && !gameData.gamePause)
                {
                    flag = true;
                }
                if (!flag)
                {
                    if (!gameData.gamePause)
                    {
                        gameData.playSoundEffect(8);
                        gameData.gamePause = true;
                        gameData.gameLock = true;
                    }
                    else
                    {
                        gameData.playSoundEffect(9);
                        gameData.gamePause = false;
                        gameData.gameLock = false;
                    }
                }
            }
            // Menu hits are tested after the corner toggle, so the same tap that just paused is
            // also checked against them.
            if (gameData.gamePause)
            {
                if (vector.x > screenwidth / 2f && vector.x < screenwidth / 2f + 380f * resolutionScale)
                {
                    // Resume band runs from 25 below to 140 above centre. The quit band below
                    // spans 35 to 230 below centre, leaving a 10-unit gap where taps do nothing.
                    if (vector.y > screenheight / 2f - 25f * resolutionScale && vector.y < screenheight / 2f + 140f * resolutionScale && gameData.gamePause)
                    {
                        gameData.playSoundEffect(9);
                        gameData.gamePause = false;
                        gameData.gameLock = false;
                    }
                    if (vector.y < screenheight / 2f - 35f * resolutionScale && vector.y > screenheight / 2f - 230f * resolutionScale)
                    {
                        gameData.playSoundEffect(9);
                        gameData.gamePause = false;
                        gameData.gameLock = false;
                        gameData.stageStatus = -1;
                        gameData.forceQuitStage = true;
                    }
                }
                // Restart area is 256 × 140 in the top-left, since y near screenheight is the top.
                // It clears gamePause, calls playNewBG with the current track name, then reloads
                // currentStageName.
                if (vector.x < 256f * resolutionScale && vector.y > screenheight - 140f * resolutionScale)
                {
                    Debug.Log("restart");
                    gameData.gamePause = false;
                    gameData.playNewBG(1, 1, gameData.currentBGMName);
                    Application.LoadLevel(gameData.currentStageName);
                }
            }
        }
    }

    /// <summary>
    /// Works in two phases. The first call opens a 10-unit window and records the slot. A later
    /// call fires only if the window is open, the same nonzero slot is tapped again, the earlier
    /// tap was released, and the window is below 9.7, at least about 10 ms after the first tap.
    /// </summary>
    private void performDoubleTapCheck()
    {
        if (doubletap_classID == 0)
        {

            if (doubletap_delay == 0f)
            {
                doubletap_delay = 10f;
                doubletap_classID = gameData.selectedNewPowerup;
                return;
            }
        }
        else if (doubletap_delay > 0f && (doubletap_classID == gameData.selectedNewPowerup && gameData.selectedNewPowerup != 0) && doubletap_released && doubletap_delay < 9.7f)
        {
            // A successful double tap applies the power to every filled hero slot, not just one,
            // then clears the selection and release flag. The recorded slot is kept until the
            // window expires.
            if (gameData.manager_hero1)
            {
                managerAIHero managerAIHero = gameData.manager_hero1.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                managerAIHero.attemptChangeClass();
            }
            if (gameData.manager_hero2)
            {
                managerAIHero managerAIHero = gameData.manager_hero2.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                managerAIHero.attemptChangeClass();
            }
            if (gameData.manager_hero3)
            {
                managerAIHero managerAIHero = gameData.manager_hero3.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                managerAIHero.attemptChangeClass();
            }
            if (gameData.manager_hero4)
            {
                managerAIHero managerAIHero = gameData.manager_hero4.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                managerAIHero.attemptChangeClass();
            }
            gameData.playSoundEffect(22);
            gameData.selectedNewPowerup = 0;
            doubletap_released = false;
        }
    }

    private void performMouseCheck()
    {
        // Refreshed every frame, pressed or not.
        gameData.touchPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        if (Input.GetMouseButtonDown(0))
        {
            // Each press starts with no selection. The five slot boxes are 128 units wide on a
            // 160-unit pitch along the bottom 128 units (x 50–178, 210–338, 370–498, 530–658,
            // 690–818), and a slot with equippedPower ≤ 0 selects nothing.
            gameData.selectedNewPowerup = 0;
            if (gameData.touchPosition.y > 0f * resolutionScale && gameData.touchPosition.x > 50f * resolutionScale && gameData.touchPosition.y < 0f + 128f * resolutionScale && gameData.touchPosition.x < 178f * resolutionScale)
            {
                if (gameData.equippedPower1 > 0)
                {
                    gameData.selectedNewPowerup = gameData.equippedPower1;
                }
            }
            if (gameData.touchPosition.y > 0f * resolutionScale && gameData.touchPosition.x > 210f * resolutionScale && gameData.touchPosition.y < 0f + 128f * resolutionScale && gameData.touchPosition.x < 338f * resolutionScale)
            {
                if (gameData.equippedPower2 > 0)
                {
                    gameData.selectedNewPowerup = gameData.equippedPower2;
                }
            }
            if (gameData.touchPosition.y > 0f * resolutionScale && gameData.touchPosition.x > (50f + 320f) * resolutionScale && gameData.touchPosition.y < 0f + 128f * resolutionScale && gameData.touchPosition.x < 498f * resolutionScale)
            {
                if (gameData.equippedPower3 > 0)
                {
                    gameData.selectedNewPowerup = gameData.equippedPower3;
                }
            }
            if (gameData.touchPosition.y > 0f * resolutionScale && gameData.touchPosition.x > (50f + 480f) * resolutionScale && gameData.touchPosition.y < 0f + 128f * resolutionScale && gameData.touchPosition.x < 658f * resolutionScale)
            {
                if (gameData.equippedPower4 > 0)
                {
                    gameData.selectedNewPowerup = gameData.equippedPower4;
                }
            }
            if (gameData.touchPosition.y > 0f * resolutionScale && gameData.touchPosition.x > (50f + 640f) * resolutionScale && gameData.touchPosition.y < 0f + 128f * resolutionScale && gameData.touchPosition.x < 818f * resolutionScale)
            {
                if (gameData.equippedPower5 > 0)
                {
                    gameData.selectedNewPowerup = gameData.equippedPower5;
                }
            }
            if (gameData.selectedNewPowerup != 0)
            {
                gameData.playSoundEffect(21);
                // A successful double tap clears selectedNewPowerup here, so the hero raycast
                // below also runs on the same press.
                performDoubleTapCheck();
            }
        }
        if (Input.GetMouseButtonDown(0) && gameData.selectedNewPowerup == 0)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;
            // The managerAIHero is looked up on the hit collider's parent, and a hit whose parent
            // has none is ignored.
            if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider.transform.gameObject.tag == "Player")
            {
                managerAIHero managerAIHero = raycastHit.collider.transform.parent.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                if (managerAIHero)
                {
                    managerAIHero.ForceHeroWait();
                    gameData.cameraManager.targetObject = managerAIHero.gameObject;
                    // The tapped hero is matched against the four slots to set currentHeroInFocus
                    // to 1–4. Its touch effect spawns only while its timerDelayTouchEffect is 0,
                    // and setting that to 30 throttles repeats.
                    if (gameData.manager_hero1 != null && gameData.cameraManager.targetObject == gameData.manager_hero1.gameObject)
                    {
                        if (gameData.manager_hero1.timerDelayTouchEffect == 0f)
                        {
                            GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectTouch")) as GameObject;
                            gameObject.transform.position = gameData.manager_hero1.gameObject.transform.position;
                            // Offset 9 up and 1 toward negative z from the hero's position.
                            gameObject.transform.Translate(0f, 9f, -1f);
                            gameData.manager_hero1.timerDelayTouchEffect = 30f;
                        }
                        gameData.cameraManager.currentHeroInFocus = 1;
                    }
                    if (gameData.manager_hero2 != null && gameData.cameraManager.targetObject == gameData.manager_hero2.gameObject)
                    {
                        if (gameData.manager_hero2.timerDelayTouchEffect == 0f)
                        {
                            GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectTouch")) as GameObject;
                            gameObject.transform.position = gameData.manager_hero2.gameObject.transform.position;
                            gameObject.transform.Translate(0f, 9f, -1f);
                            gameData.manager_hero2.timerDelayTouchEffect = 30f;
                        }
                        gameData.cameraManager.currentHeroInFocus = 2;
                    }
                    if (gameData.manager_hero3 != null && gameData.cameraManager.targetObject == gameData.manager_hero3.gameObject)
                    {
                        if (gameData.manager_hero3.timerDelayTouchEffect == 0f)
                        {
                            GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectTouch")) as GameObject;
                            gameObject.transform.position = gameData.manager_hero3.gameObject.transform.position;
                            gameObject.transform.Translate(0f, 9f, -1f);
                            gameData.manager_hero3.timerDelayTouchEffect = 30f;
                        }
                        gameData.cameraManager.currentHeroInFocus = 3;
                    }
                    if (gameData.manager_hero4 != null && gameData.cameraManager.targetObject == gameData.manager_hero4.gameObject)
                    {
                        if (gameData.manager_hero4.timerDelayTouchEffect == 0f)
                        {
                            GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Effects/EffectTouch")) as GameObject;
                            gameObject.transform.position = gameData.manager_hero4.gameObject.transform.position;
                            gameObject.transform.Translate(0f, 9f, -1f);
                            gameData.manager_hero4.timerDelayTouchEffect = 30f;
                        }
                        gameData.cameraManager.currentHeroInFocus = 4;
                    }
                }
            }
        }
        // Releasing a selected power over a hero applies it to that hero alone; releasing anywhere
        // else just drops the selection. Either way doubletap_released is set, so a following slot
        // tap can complete a double tap.
        if (Input.GetMouseButtonUp(0) && gameData.selectedNewPowerup != 0)
        {
            doubletap_released = true;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider.transform.gameObject.tag == "Player")
            {
                managerAIHero managerAIHero = raycastHit.collider.transform.parent.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                managerAIHero.attemptChangeClass();
                gameData.playSoundEffect(22);
            }
            gameData.selectedNewPowerup = 0;
        }
    }

    /// <summary>
    /// Touch counterpart of performMouseCheck with the same slot boxes. A new touch counts only
    /// while exactly one finger is down, and touchPosition is refreshed from the first touch on
    /// each pass.
    /// </summary>
    private void performTouchCheck()
    {
        foreach (Touch touch in Input.touches)
        {
            gameData.touchPosition = Input.touches[0].position;
            if (touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Canceled && Input.touchCount == 1)
            {
                gameData.selectedNewPowerup = 0;
                Vector2 position = touch.position;
                if (position.y > 0f * resolutionScale && position.x > 50f * resolutionScale && position.y < 0f + 128f * resolutionScale && position.x < 178f * resolutionScale)
                {
                    if (gameData.equippedPower1 > 0)
                    {
                        gameData.selectedNewPowerup = gameData.equippedPower1;
                    }
                }
                if (position.y > 0f * resolutionScale && position.x > 210f * resolutionScale && position.y < 0f + 128f * resolutionScale && position.x < 338f * resolutionScale)
                {
                    if (gameData.equippedPower2 > 0)
                    {
                        gameData.selectedNewPowerup = gameData.equippedPower2;
                    }
                }
                if (position.y > 0f * resolutionScale && position.x > (50f + 320f) * resolutionScale && position.y < 0f + 128f * resolutionScale && position.x < 498f * resolutionScale)
                {
                    if (gameData.equippedPower3 > 0)
                    {
                        gameData.selectedNewPowerup = gameData.equippedPower3;
                    }
                }
                if (position.y > 0f * resolutionScale && position.x > (50f + 480f) * resolutionScale && position.y < 0f + 128f * resolutionScale && position.x < 658f * resolutionScale)
                {
                    if (gameData.equippedPower4 > 0)
                    {
                        gameData.selectedNewPowerup = gameData.equippedPower4;
                    }
                }
                if (position.y > 0f * resolutionScale && position.x > (50f + 640f) * resolutionScale && position.y < 0f + 128f * resolutionScale && position.x < 818f * resolutionScale)
                {
                    if (gameData.equippedPower5 > 0)
                    {
                        gameData.selectedNewPowerup = gameData.equippedPower5;
                    }
                }
                if (gameData.selectedNewPowerup != 0 && touch.phase == TouchPhase.Began && gameData.selectedNewPowerup != 0)
                {
                    performDoubleTapCheck();
                    gameData.playSoundEffect(21);
                }
                if (gameData.selectedNewPowerup == 0)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit raycastHit;
                    if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider.transform.gameObject.tag == "Player")
                    {
                        managerAIHero managerAIHero = raycastHit.collider.transform.parent.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                        managerAIHero.ForceHeroWait();
                    }
                }
            }
            // An ended touch applies the selected power through a raycast from that touch's own
            // position.
            if (touch.phase == TouchPhase.Ended && touch.phase != TouchPhase.Canceled && gameData.selectedNewPowerup != 0)
            {
                doubletap_released = true;
                Ray ray2 = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit raycastHit2;
                if (Physics.Raycast(ray2, out raycastHit2) && raycastHit2.collider.transform.gameObject.tag == "Player")
                {
                    managerAIHero managerAIHero2 = raycastHit2.collider.transform.parent.gameObject.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    gameData.playSoundEffect(22);
                    managerAIHero2.attemptChangeClass();
                }
                gameData.selectedNewPowerup = 0;
            }
        }
    }
}
