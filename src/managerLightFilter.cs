/*
 * After every Update, pins this object to followingObject plus an offset at a fixed depth of −40,
 * and spins graphic about its y axis in proportion to horizontal travel.
 */
using UnityEngine;

public class managerLightFilter : MonoBehaviour
{
    public GameObject followingObject;
    public float xOffset;
    public float yOffset;
    public Renderer graphic;
    private float xprevious;
    public float rotateSpeed = 20f;

    private void Start()
    {
        xprevious = base.transform.position.x;
    }

    private void LateUpdate()
    {
        if (followingObject != null)
        {
            Vector3 position = base.transform.position;
            position.x = followingObject.transform.position.x + xOffset;
            position.y = followingObject.transform.position.y + yOffset;
            position.z = -40f;
            base.transform.position = position;
            // Example: a 0.5-unit move right gives num 5, turning the graphic 5 × deltaTime
            // degrees. xprevious starts at the filter's own x, so the first frame counts the jump
            // to the followed position.
            float num = (position.x - xprevious) * 10f;
            graphic.transform.Rotate(new Vector3(0f, num * Time.deltaTime, 0f));
            xprevious = position.x;
        }
    }
}
