/*
 * Decides each frame whether the current level's goal is met and sets the static levelComplete
 * flag. Awake resets the shared pickup and parking counters and the flag, so a level must wake
 * before those counters rise. Update runs a check chosen by levelType, comparing counters or dead
 * enemies against the enemies array length, or testing the objective's health.
 */
using IntenseTPS.Common;
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public static int maxEnemies;
    public LevelType levelType;
    public string objectiveText;
    public GameObject objectivePoint;

    public GameObject enemiesParent;
    /// <summary>
    /// Static, so one flag is shared by every LevelInfo instance; nothing here clears it again
    /// until the next Awake.
    /// </summary>
    public static bool levelComplete;
    public GameObject[] enemies;
    
    public int levelTime;

    void Awake()
    {
        CollectableInfo.CollectableCount = 0;
        ParkingInfo.parkingCount = 0;
        maxEnemies = 0;
        levelComplete = false;

    }

    void Update()
    {
        CheckLevelComplete();

    }

    private void CheckLevelComplete()
    {
        switch (levelType)
        {
            case LevelType.Collectable:
                if(enemies != null) { 
                    // The enemies array length is the pickup target; with 5 entries the fifth
                    // pickup completes the level.
                    int maxCollectables = enemies.Length;
                    if (CollectableInfo.CollectableCount == maxCollectables)
                    {
                        levelComplete = true;

                    }
                }
                break;
            case LevelType.Kill:
                if (enemies != null)
                {
                    maxEnemies = enemies.Length;
                    int count = 0;
                    // Dead enemies are recounted from zero every frame, so each dead enemy's
                    // minimap icon gets DestroyItem(true) again on every frame after its death.
                    for (var i = 0; i < enemies.Length; i++)
                    {
                        if (enemies[i].GetComponent<Health>().health <= 0)
                        {
                            enemies[i].GetComponent<bl_MiniMapItem>().DestroyItem(true);
                            count++;
                        }
                    }


                    // An empty array gives 0 == 0, so the level completes on its first check.
                    if (count == maxEnemies)
                    {
                        levelComplete = true;
                    }
                }
                break;
            case LevelType.Survival:
                if (enemies != null)
                {
                    maxEnemies = enemies.Length;
                    int count = 0;
                    for (var i = 0; i < enemies.Length; i++)
                    {
                        if (enemies[i].GetComponent<Health>().health <= 0)
                        {
                            enemies[i].GetComponent<bl_MiniMapItem>().DestroyItem(true);
                            count++;
                        }
                    }


                    if (count == maxEnemies)
                    {
                        levelComplete = true;
                    }
                }
                break;
            case LevelType.Parking:
                if(enemies != null) { 
                    // Completes only while the vehicle count equals the array length exactly; a
                    // vehicle leaving a trigger lowers the count again.
                    int maxParking = enemies.Length;
                    if (ParkingInfo.parkingCount == maxParking)
                    {
                        levelComplete = true;

                    }
                }
                break;
            case LevelType.KillTarget:
                if (objectivePoint != null)
                {
                    if (objectivePoint.GetComponent<Health>().health <= 0)
                    {
                        levelComplete = true;
                    }
                }
                    break;
            default:
                print("Default");
                break;
        }
    }
}
