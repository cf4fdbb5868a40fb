/*
 * Holds a platform's jump settings as inspector fields; its Start and Update do nothing.
 */
using UnityEngine;

public class managerJumpPlatform : MonoBehaviour
{
    public bool enforceLongJump;
    public bool forceSlowJump;
    public int jumpPower = 1;

    private void Start()
    {
    }

    private void Update()
    {
    }
}
