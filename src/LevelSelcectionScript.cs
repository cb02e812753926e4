using UnityEngine;

/// <summary>
/// The level that the menu chose; GameManager reads it and raises it for the next level.
/// </summary>
public class LevelSelcectionScript : MonoBehaviour
{
    public static int selectedLevelNumber;
}
