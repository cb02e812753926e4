using IntenseTPS.Common;
using UnityEngine;

/// <summary>
/// Reacts to this object's death by failing the level.
/// </summary>
public class MissionFailed : MonoBehaviour
{
    void Update()
    {
        // Reports once, on the first frame at zero health or below, so the dialog's buttons can load.
        if (gameObject.GetComponent<Health>().health <= 0)
        {
            enabled = false;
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
