using UnityEngine;

/// <summary>
/// Plays the attached AudioSource from the start, without the preference check that GameManager
/// uses.
/// </summary>
public class MenuSound : MonoBehaviour {

    public void PlayOneShot()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
}
