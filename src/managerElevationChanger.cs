/*
 * Trigger zone: when the camera's current Player-tagged target enters it, the shared flying target
 * height becomes targetPosition's y.
 */
using UnityEngine;

public class managerElevationChanger : MonoBehaviour
{
    private managerGameData gameData;
    public GameObject targetPosition;

    private void Start()
    {
        gameData = managerGameData.Instance;
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player" && collision.gameObject == gameData.cameraManager.targetObject)
        {
            gameData.gameFlyingTargetHeight = targetPosition.transform.position.y;
        }
    }
}
