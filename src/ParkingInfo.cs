/*
 * Holds the shared count of vehicles inside parking triggers, reset by LevelInfo.
 */
using UnityEngine;

public class ParkingInfo : MonoBehaviour
{

    public static int parkingCount = 0;
}
