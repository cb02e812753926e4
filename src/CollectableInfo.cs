/*
 * Holds the shared pickup count that Collectable raises and LevelInfo resets.
 */
using UnityEngine;

public class CollectableInfo: MonoBehaviour {

	public static int CollectableCount = 0;


}
