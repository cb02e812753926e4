/*
 * Every time the object is enabled, it waits one second, fades its Image alpha to zero over one
 * second, then deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageFade : MonoBehaviour
{

    private Image image;

    private void Awake()
    {
        gameObject.SetActive(true);
    }
    void OnEnable()
    {
        image = gameObject.GetComponent<Image>();

        StartCoroutine(FadeOut(1f));
    }


    IEnumerator FadeOut(float duration)
    {
        yield return new WaitForSeconds(duration);
        image.CrossFadeAlpha(0, duration, false);
        yield return new WaitForSeconds(duration);
        gameObject.SetActive(false);
    }
}
