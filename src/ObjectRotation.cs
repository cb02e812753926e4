using UnityEngine;
  
/// <summary>
/// Spins the object every frame.
/// </summary>
public class ObjectRotation : MonoBehaviour
{
    public Vector3 rotationAxis;
    public float rotateSpeed = 5f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The speed is scaled by the frame time, so the rate does not depend on frame rate. For
        // example, an axis of (0,1,0) at speed 5 turns 5 degrees per second.
        transform.Rotate(rotationAxis * Time.deltaTime * rotateSpeed);
    }
}
