using UnityEngine;

/// <summary>
/// Declares no members, so attaching it only tags objects with this component type.
/// </summary>
public class Pendulum : MonoBehaviour
{
	
}
