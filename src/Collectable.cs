/*
 * Counts a pickup when an unparented Player-tagged collider touches it, then removes its minimap
 * icon and hides the object.
 */
using UnityEngine;

public class Collectable : MonoBehaviour {

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{
        // The parent check ignores Player-tagged colliders on child objects.
        if (other.gameObject.tag == "Player" && other.transform.parent == null)
        {
            CollectableInfo.CollectableCount++;
            print(CollectableInfo.CollectableCount);
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
            gameObject.SetActive(false);
        }
	}

}
