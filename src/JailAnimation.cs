using UnityEngine;

/// <summary>
/// Starts the Animator's jail animation when an object tagged Player enters the trigger.
/// </summary>
public class JailAnimation : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.GetComponent<Animator>().SetTrigger("playJailAnimations");
        }
    }
}
