using UnityEngine;

public class RotateTowardsTouch : MonoBehaviour
{
    public float strength;
    public float force = 20f;
    void Update()
    {
        // Without a main camera neither position can be converted.
        if (Camera.main == null)
            return;

        // First figure out screen position of our object
        Vector2 objectPos = Camera.main.WorldToViewportPoint(transform.position);
        // Then screen position of the place we want to rotate to
        Vector2 touchPos = Input.mousePosition;
        // Both positions are in viewport space (0 to 1), so they can be compared directly.
        Vector2 mousePos = Camera.main.ScreenToViewportPoint(touchPos);
        // Find the angle between those two
        float angle = AngleBetweenTwoPoints(objectPos, mousePos);
        // We want "up" on the thing we're rotating to face toward the point
        angle -= 90;

        // Create a quaternion with just Y rotation
        Quaternion newRotation = Quaternion.Euler(new Vector3(transform.rotation.x, -angle, transform.rotation.z));

        // Then slowly turn towards the angle we want
        // strength is in units per second
        float step = Mathf.Min(strength * Time.deltaTime, 1);
        // Rotation only follows while the primary button or touch is held.
        if (Input.GetMouseButton(0))
        {
          transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, step);
        }
        
    }

    // Gets angle between two points
    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        // Direction from the touch toward the object: object directly right of the touch gives 0°,
        // directly above gives 90°.
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }
}
