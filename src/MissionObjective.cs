using UnityEngine;

/// <summary>
/// Copies LevelInfo.levelComplete into its own static flag.
/// </summary>
public class MissionObjective : MonoBehaviour
{
    public static bool LevelComplete;


    void Start()
    {
        LevelComplete = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Once set to true, the flag is only cleared again in Start.
        if (LevelInfo.levelComplete)
        {
            LevelComplete = true;
        }
    }
}
