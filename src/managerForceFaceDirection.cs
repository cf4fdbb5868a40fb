/*
 * On each unlocked frame, sets faceDirection to 1 on every filled hero slot, so heroes keep one
 * facing while this component is active.
 */
using UnityEngine;

public class managerForceFaceDirection : MonoBehaviour
{
    private managerGameData gameData;


    private void Start()
    {
        gameData = managerGameData.Instance;
    }


    private void Update()
    {
        // Nothing is written while gameLock is set. managerGameplayControl's shake push turns any
        // faceDirection other than 0 into +6.
        if (!gameData.gameLock)
        {
            if (gameData.manager_hero1 != null)
            {
                gameData.manager_hero1.manager_actor.faceDirection = 1;
            }
            if (gameData.manager_hero2 != null)
            {
                gameData.manager_hero2.manager_actor.faceDirection = 1;
            }
            if (gameData.manager_hero3 != null)
            {
                gameData.manager_hero3.manager_actor.faceDirection = 1;
            }
            if (gameData.manager_hero4 != null)
            {
                gameData.manager_hero4.manager_actor.faceDirection = 1;
            }
        }
    }
}
