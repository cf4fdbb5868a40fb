/*
 * Locks this object's x to followingObject's x every frame and leaves y and z unchanged; with
 * nothing assigned it stays put.
 */
using UnityEngine;

public class managerFollowingBackground : MonoBehaviour
{
    public GameObject followingObject;

    private void Start()
    {
    }

    private void Update()
    {
        if (followingObject != null)
        {
            Vector3 position = base.transform.position;
            position.x = followingObject.transform.position.x;
            base.transform.position = position;
        }
    }
}
