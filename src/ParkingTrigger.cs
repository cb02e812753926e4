/*
 * Keeps ParkingInfo.parkingCount in step with Vehicle-tagged colliders inside trigger zones,
 * adding on enter and subtracting on exit.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            ParkingInfo.parkingCount++;
            print(ParkingInfo.parkingCount);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            ParkingInfo.parkingCount--;
        }
    }
}
