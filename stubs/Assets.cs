// Stand-ins for the store assets that src/ uses: IntenseTPS.Common.Health (a shooter kit's health),
// bl_MiniMapItem and bl_IconItem (a minimap), RCC_Camera (a vehicle-physics camera), and the
// namespaces that BloodParticles.cs only names in using lines, declared empty.
using UnityEngine;
using UnityEngine.UI;

namespace IntenseTPS.Common
{
    /// <summary>
    /// The health value that LevelInfo, MissionFailed and TriggerController read and write.
    /// </summary>
    public class Health : MonoBehaviour
    {
        public float health = 100;
    }
}

namespace VacuumShaders.TerrainToMesh
{
}

namespace UnityEngine.Advertisements
{
}

/// <summary>
/// Shows an icon for its object on the minimap, a bl_IconItem object with an Image, until DestroyItem.
/// </summary>
public class bl_MiniMapItem : MonoBehaviour
{
    GameObject icon;

    void Awake()
    {
        icon = new GameObject("MiniMapIcon");
        icon.AddComponent<Image>();
        icon.AddComponent<bl_IconItem>();
    }

    /// <summary>
    /// Takes the icon off the minimap; calling it again is harmless.
    /// </summary>
    public void DestroyItem(bool immediate)
    {
        Destroy(icon);
    }
}

/// <summary>
/// One icon on the minimap.
/// </summary>
public class bl_IconItem : MonoBehaviour
{
}

/// <summary>
/// The vehicle camera; GameManager only names its type.
/// </summary>
public class RCC_Camera : MonoBehaviour
{
}
