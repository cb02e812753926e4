using UnityEngine;
using System.Collections;

public class LightBlink : MonoBehaviour
{

    public GameObject[] lights;
    // One blinking loop while the object is active; deactivation stops it.
    void OnEnable()
    {
        StartCoroutine(LightsBlink());
    }

    /// <summary>
    /// Shows lights[0] then lights[1] for half a second each, in turn; lights needs at least two
    /// entries.
    /// </summary>
    IEnumerator LightsBlink()
    {
        while (true)
        {
            lights[0].SetActive(true);
            lights[1].SetActive(false);
            yield return new WaitForSeconds(.5f);
            lights[0].SetActive(false);
            lights[1].SetActive(true);
            yield return new WaitForSeconds(.5f);
        }
    }
}
