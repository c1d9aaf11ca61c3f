/*
 * Fades a child Image over the screen in and out to make the view close, open or blink like eyes.
 * Callers set isOpen, isClose or isBlink, and the next FixedUpdate clears that flag and starts the
 * matching coroutine. The close fade raises the Canvas sortingOrder to 999 so the overlay draws on
 * top, and the open fade drops it back to 0 once the image is transparent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BlinkEyeSetting : MonoBehaviour
{
    private Image image;
    private Color color;

    public bool isBlink = false;
    public bool isOpen = false;
    public bool isClose = false;

    public float waitTime = 2.0f;
    public float beginColorA = 0.0f;

    float colorA = 0;


    void Awake()
    {
        image = this.gameObject.GetComponentInChildren<Image>();
        color = image.color;
    }
    public void EyesOpen()
    {
        isOpen = false;
        StartCoroutine(IEyesOpen());
    }

    public void EyesClose()
    {
        isClose = false;
        StartCoroutine(IEyesClose());
    }

    public void EyesBlink()
    {
        isBlink = false;
        StartCoroutine(IEyesBlink());
    }


    /// <summary>
    /// Alpha falls linearly from 1 to 0 over waitTime seconds; for example, with waitTime 2, after
    /// 0.5 s the alpha is 1 - 0.25 = 0.75.
    /// </summary>
    IEnumerator IEyesOpen()
    {
        colorA = 0;
        color.a = 1.0f;
        image.color = color;

        while (colorA < waitTime)
        {
            colorA += Time.deltaTime;
            color.a = 1.0f - Mathf.Clamp01(colorA / waitTime);
            image.color = color;
            yield return new WaitForEndOfFrame();
        }

        gameObject.GetComponent<Canvas>().sortingOrder = 0;

    }

    IEnumerator IEyesClose()
    {
        gameObject.GetComponent<Canvas>().sortingOrder = 999;
        colorA = 0;

        color.a = 0;
        image.color = color;

        while (colorA < waitTime)
        {
            colorA += Time.deltaTime;
            color.a = Mathf.Clamp01(colorA / waitTime);          
            image.color = color;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Halves waitTime so that the close fade, the pause and the open fade each take half of it,
    /// then doubles it back once the open fade ends.
    /// </summary>
    IEnumerator IEyesBlink()
    {
        waitTime = waitTime / 2;
        yield return IEyesClose();
        yield return new WaitForSeconds(waitTime);
        yield return IEyesOpen();
        waitTime = waitTime * 2;
    }

    void FixedUpdate()
    {

        if (isOpen)
        {
            EyesOpen();
        }
        if (isClose)
        {
            EyesClose();
        }

        if (isBlink)
        {
            EyesBlink();
        }

    }

}
