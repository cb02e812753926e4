using UnityEngine;

/// <summary>
/// The gameplay HUD: holds the mission icons that MissionPoint shows and hides.
/// </summary>
public class GameUI : MonoBehaviour
{
    public GameObject missionObjectiveIcon;
    public GameObject activeMissionIcon;

    public GameObject getMissionObjectiveIcon()
    {
        return missionObjectiveIcon;
    }

    public GameObject getActiveMissionIcon()
    {
        return activeMissionIcon;
    }
}
