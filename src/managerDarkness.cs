/*
 * Draws a darkness texture over the screen centre on each GUI pass and animates its scale from
 * frame to frame. A countdown first holds the scene dark. Once it runs out, each update scans the
 * hero slots for one whose charClass equals triggerClassID. Finding one grows the scale toward 10
 * and, once per appearance, makes that hero attack and spawns a flash prefab and a prop at its
 * position. Finding none shrinks the scale toward 2 and re-arms that one-shot.
 */
using System;
using UnityEngine;

public class managerDarkness : MonoBehaviour
{
    private managerGameData gameData;
    public Texture2D tex2d_darkness;
    private float resolutionScale;
    public bool wizardExists;
    /// <summary>
    /// One-shot latch: set when the trigger-class effects fire and cleared only on a frame with no
    /// matching hero, so the attack, flash and prop happen once per appearance and not every frame.
    /// </summary>
    private bool lightTriggered;
    private bool forceLight;
    /// <summary>
    /// Current draw scale, eased toward 2 or the wizard target at 4 units per second instead of
    /// jumping.
    /// </summary>
    private float drawingScale = 15f;
    public int triggerClassID = 3;
    /// <summary>
    /// Countdown in 30-per-second units, so 140 lasts about 4.6 seconds; while it is above zero
    /// darkness is forced whatever heroes are present.
    /// </summary>
    private float timerForceDarkness = 140f;


    private void Start()
    {

        gameData = managerGameData.Instance;
        resolutionScale = gameData.resolutionScale;
    }

    private void Update()
    {
        // Countdown and scale both freeze while gameLock is set, so the darkness keeps its size
        // during a pause.
        if (!gameData.gameLock)
        {
            performDarknessAdjustment();
        }
    }

    private void performDarknessAdjustment()
    {
        if (timerForceDarkness > 0f)
        {
            timerForceDarkness -= 30f * Time.deltaTime;
            // Snapping to exactly 0 below 1 matters because the hero scan below tests for equality
            // with 0.
            if (timerForceDarkness < 1f)
            {
                timerForceDarkness = 0f;
            }
        }
        if (!forceLight && timerForceDarkness == 0f)
        {
            wizardExists = false;
            // Each hero slot is checked in turn. Every match sets wizardExists, but only the first
            // match reached while the latch is clear fires the attack, flash and prop.
            if (gameData.manager_hero1.charClass == triggerClassID)
            {
                wizardExists = true;
                if (!lightTriggered)
                {
                    lightTriggered = true;
                    managerAIHero managerAIHero = gameData.manager_hero1.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.forcePerformAttack();
                    GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
                    GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
                    gameObject2.transform.position = managerAIHero.gameObject.transform.position;

                }
            }
            if (gameData.manager_hero2 != null && gameData.manager_hero2.charClass == triggerClassID)
            {
                wizardExists = true;
                if (!lightTriggered)
                {
                    lightTriggered = true;
                    managerAIHero managerAIHero = gameData.manager_hero2.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.forcePerformAttack();
                    GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
                    GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
                    gameObject2.transform.position = managerAIHero.gameObject.transform.position;

                }
            }
            if (gameData.manager_hero3 != null && gameData.manager_hero3.charClass == triggerClassID)
            {
                wizardExists = true;
                if (!lightTriggered)
                {
                    lightTriggered = true;
                    managerAIHero managerAIHero = gameData.manager_hero3.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.forcePerformAttack();
                    GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
                    GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
                    gameObject2.transform.position = managerAIHero.gameObject.transform.position;

                }
            }
            if (gameData.manager_hero4 != null && gameData.manager_hero4.charClass == triggerClassID)
            {
                wizardExists = true;
                if (!lightTriggered)
                {
                    lightTriggered = true;
                    managerAIHero managerAIHero = gameData.manager_hero4.GetComponent(typeof(managerAIHero)) as managerAIHero;
                    managerAIHero.forcePerformAttack();
                    GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("EngineEveryHero/Prefab/System/TransitionFlashWhite")) as GameObject;
                    GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Gameplay/Props/prop_attackEater")) as GameObject;
                    gameObject2.transform.position = managerAIHero.gameObject.transform.position;
                }
            }
        }
        if (forceLight)
        {
            wizardExists = true;
        }
        // Overrides both the scan and forceLight while the countdown runs. For example, a
        // trigger-class hero present at stage start still sees the scale shrink until the timer
        // hits 0.
        if (timerForceDarkness > 0f)
        {
            wizardExists = false;
        }
        if (!wizardExists)
        {
            lightTriggered = false;
            // Example: from 10 at 4 per second the scale reaches the floor of 2 in 2 seconds,
            // clamped so it never undershoots.
            if (drawingScale > 2f)
            {
                drawingScale -= 4f * Time.deltaTime;
                if (drawingScale < 2f)
                {
                    drawingScale = 2f;
                    return;
                }
            }
        }
        else
        {
            // Target scale is 10 with a trigger-class hero present, or 15 while forceLight is set.
            float num = 15f;
            if (!forceLight)
            {
                num = 10f;
            }
            if (drawingScale < num)
            {
                drawingScale += 4f * Time.deltaTime;
                if (drawingScale > num)
                {
                    drawingScale = num;
                }
            }
        }
    }
    private void OnGUI()
    {
        DrawImageCenterAnchorCenter(new Vector2(-50f * resolutionScale, -40f * resolutionScale), tex2d_darkness, drawingScale, drawingScale);
    }

    private void DrawImageCenterAnchorCenter(Vector2 pos, Texture2D image, float in_xscale, float in_yscale)
    {
        // Pixel size is texture size × resolutionScale × scale. For example, a 64-pixel texture at
        // resolutionScale 1.5 and scale 10 draws 960 pixels wide.
        float num = (float)image.width * resolutionScale * in_xscale;
        float num2 = (float)image.height * resolutionScale * in_yscale;
        // The y term reduces to Screen.height/2 − h/2 − pos.y, so the image is centred on the
        // screen centre, with pos.x moving it right and pos.y moving it up. OnGUI's (−50, −40) ×
        // resolutionScale therefore shifts it 50 left and 40 down.
        GUI.DrawTexture(new Rect((float)Screen.width / 2f + (pos.x - num / 2f), (float)Screen.height / 2f - (num2 + (pos.y - num2 / 2f)), num, num2), image, ScaleMode.StretchToFill, true, 10f);
    }
}
