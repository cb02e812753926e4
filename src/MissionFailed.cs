using IntenseTPS.Common;
using UnityEngine;

/// <summary>
/// Reacts to this object's death by failing the level.
/// </summary>
public class MissionFailed : MonoBehaviour
{
    void Update()
    {
        // This check runs every frame for as long as health stays at zero or below.
        if (gameObject.GetComponent<Health>().health <= 0)
        {
            // A timed level reports LevelFailed, and any other state reports Wasted.
            if (GameManager.instance.getCanCalculateTime())
            {
                GameManager.instance.LevelFailed();
            }
            else if (!GameManager.instance.getCanCalculateTime())
            {
                GameManager.instance.Wasted();

            }
            
        }
    }
}
